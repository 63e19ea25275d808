/*
 * Bobs the object up and down: Update starts a coroutine every frame that moves it one step and, a
 * second later, flips floatup.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class f : MonoBehaviour
{
	public bool floatup;
	
	public virtual void Start ()
	{
		floatup = false;
	}
	
	public virtual void Update ()
	{
		// A new coroutine starts every frame while earlier ones are still waiting, and each one
		// sets floatup when its second ends.
		if (floatup) StartCoroutine(floatingup());
		else StartCoroutine(floatingdown());
	}
	
	public virtual System.Collections.IEnumerator floatingup ()
	{
		float newY = transform.position.y + 2 * Time.deltaTime;
		transform.position = new Vector3(transform.position.x, newY, transform.position.z);
		yield return new WaitForSeconds(1);
		floatup = false;
	}
	
	public virtual System.Collections.IEnumerator floatingdown ()
	{
		float newY = transform.position.y - 2 * Time.deltaTime;
		transform.position = new Vector3(transform.position.x, newY, transform.position.z);
		yield return new WaitForSeconds(1);
		floatup = true;
	}
	
	public virtual void Main(){}
}

/*
 * On a left click, at most once a second, pushes the rigidbody up and plays jump, then plays run
 * once jump ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tapjump : MonoBehaviour
{
	private RaycastHit hit;
	private float nextJump = 0;
	
	public virtual void Update ()
	{
		StartCoroutine(JumpHero());
	}
	
	public virtual void PlayAnimation (string AnimName)
	{
		// Leaves an already playing clip running.
		if (!animation.IsPlaying(AnimName))
		animation.CrossFadeQueued(AnimName, 0f, QueueMode.PlayNow);
	}
	
	public virtual System.Collections.IEnumerator JumpHero ()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Time.time > nextJump)
		{
			rigidbody.AddForce(Vector3.up * 25000);
			PlayAnimation("jump");
			// A jump at Time.time 5.0 blocks further clicks until after 6.0.
			nextJump = Time.time + 1;
			while (animation.IsPlaying("jump"))
				yield return null;
			PlayAnimation("run");
		}
	}
	
	public virtual void Main(){}
}

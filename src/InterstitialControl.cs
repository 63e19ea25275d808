/*
 * Activates the six assigned slot objects one by one, each 120 seconds after the previous one.
 * Slot1 appears two minutes after Start and Slot6 at twelve minutes.
 */
using UnityEngine;
using System.Collections;

public class InterstitialControl : MonoBehaviour
{
    public GameObject Slot1;
    public GameObject Slot2;
    public GameObject Slot3;
    public GameObject Slot4;
    public GameObject Slot5;
    public GameObject Slot6;
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so these waits don't stall frames.
	/// </summary>
	public virtual IEnumerator  Start (){
		yield return new WaitForSeconds(120);
		Slot1.SetActive(true);
		yield return new WaitForSeconds(120);
		Slot2.SetActive(true);
		yield return new WaitForSeconds(120);
		Slot3.SetActive(true);
		yield return new WaitForSeconds(120);
		Slot4.SetActive(true);
		yield return new WaitForSeconds(120);
		Slot5.SetActive(true);
		yield return new WaitForSeconds(120);
		Slot6.SetActive(true);
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  Main (){
	}
}

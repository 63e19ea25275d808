/*
 * Activates the Ads1 object five seconds after the component starts.
 */
using UnityEngine;
using System.Collections;

public class IntertitialPop : MonoBehaviour
{
	
    public GameObject Ads1;
	
	public virtual IEnumerator  Start (){
		yield return new WaitForSeconds(5);
		Ads1.SetActive(true);
	}
	
	public virtual void  Main (){
	}
}

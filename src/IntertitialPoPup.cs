/*
 * Activates the Ads2 object 160 seconds after the component starts.
 */
using UnityEngine;
using System.Collections;

public class IntertitialPoPup : MonoBehaviour
{
    public GameObject Ads2;
	
	public virtual IEnumerator  Start (){
		yield return new WaitForSeconds(160);
		Ads2.SetActive(true);
	}
	
	public virtual void  Main (){
	}
}

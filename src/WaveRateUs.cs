/*
 * RateUs opens a store page, and on its first call only starts NextWave. After ten seconds
 * NextWave enables Wave4 and adds ReceivedLife to LostLevel's Collider. Two seconds later it hides
 * WaveRate, and two more seconds later it destroys this object.
 */
using UnityEngine;
using System.Collections;

public class WaveRateUs : MonoBehaviour
{
	public GameObject Wave4;
	public GameObject WaveRate;
	public int ReceivedLife;
	private GameObject lostLevelObject;
	private LostLevel lostLevel;
	private bool rated;
	public virtual void  Start (){
        lostLevelObject = GameObject.Find("Lost_Level");
        // NextWave relies on this lookup from Start.
        lostLevel = (LostLevel) lostLevelObject.GetComponent(typeof(LostLevel));
	}
	
	public virtual void  RateUs ( GameObject button  ){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.defender");
		// The rated flag keeps repeat clicks from granting the reward again.
		if (!rated)
			StartCoroutine(NextWave());
		rated = true;
	}
	
	public virtual IEnumerator  NextWave (){
		yield return new WaitForSeconds(10);
		Wave4.SetActive(true);
		lostLevel.Collider = lostLevel.Collider + ReceivedLife;
		yield return new WaitForSeconds(2);
		WaveRate.SetActive(false);
		yield return new WaitForSeconds(2);
		Destroy(gameObject);	
	}
	
	public virtual void  Main (){
	}
}

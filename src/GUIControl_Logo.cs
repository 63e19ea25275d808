/*
 * Shows a clickable logo centred on screen. It loads the "home" scene on click or after three
 * seconds, whichever comes first.
 */
using UnityEngine;
using System.Collections;

public class GUIControl_Logo : MonoBehaviour
{
	public GUIStyle logo;
	
	public virtual void  Start (){
		StartCoroutine(WaitSec());
	}
	
	public virtual void  OnGUI (){
		if(GUI.Button(new Rect(Screen.width/2 - 128,Screen.height/2 - 128, 256,256),"",logo)) //Logo clickable
			Application.LoadLevel("home");
	}
	public virtual IEnumerator  WaitSec (){
		yield return new WaitForSeconds(3);
		Application.LoadLevel("home");
	}
	
	public virtual void  Main (){
	}
}

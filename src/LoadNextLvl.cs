using UnityEngine;
using System.Collections;

public class LoadNextLvl : MonoBehaviour
{
    
	// Use this for initialization
	public virtual void  Start (){
 	 
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	 
	}
	
    /// <summary>
    /// Must be run with StartCoroutine; loads Level1 after five seconds.
    /// </summary>
    public virtual IEnumerator LoadChapter3(){
        yield return new WaitForSeconds(5);
        Application.LoadLevel ("Level1");
    }

	public virtual void  Main (){
	}
}

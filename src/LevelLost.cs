/*
 * Each "breakable" object entering this trigger is destroyed and costs one life. The life count is
 * shown in a GUIText, and MainMenu loads once it reaches zero.
 */
using UnityEngine;

public class LevelLost : MonoBehaviour
{
    /// <summary>
    /// Life counter, starting at 10.
    /// </summary>
    public int Collider = 10;

    public GUIText Life;

    
    public virtual void  Start (){
		
	}

    public virtual void  OnTriggerEnter ( Collider other  ){
        if (other.transform.tag == "breakable")
        {
            Destroy(other.gameObject);
            Collider--;
        }
    }

	public virtual void  Update (){
		if(Collider <= 0){
			Application.LoadLevel ("MainMenu");
		}
	}

    public virtual void  OnGUI (){
		Life.text = "Life: " + Collider;
	}
	
	public virtual void  Main (){
	}
}

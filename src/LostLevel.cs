/*
 * Destroys each object tagged Enemy that enters this trigger, takes one from Collider and plays
 * two clips; the GameOver scene loads once Collider reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class LostLevel : MonoBehaviour
{
	public int Collider = 10;
	public GUIText Life;
	public AudioClip Breach;
	public AudioClip Radar;
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void OnTriggerEnter(Collider other) 
	{
		if (other.transform.tag == "Enemy")
		{
			Destroy (other.gameObject);
			Collider = Collider - 1;
			AudioSource.PlayClipAtPoint(Breach, transform.position);
			AudioSource.PlayClipAtPoint(Radar, transform.position);
		}
	}
	
	public virtual void Update ()
	{
		// Uses <= so that hits landing after zero still end the game.
		if(Collider <= 0)
		Application.LoadLevel("GameOver");
	}
	
	public virtual void OnGUI()
	{
		Life.text = "Life: " + Collider;
	}
	
	public virtual void Main(){}
}

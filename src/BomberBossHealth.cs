/*
 * Tracks the boss's health. When currentHealth drops to zero, Update spawns the ragdoll and an
 * explosion collider at DataCenter.hitFinalPt, then removes the boss. If timeOut seconds pass
 * first, a scene loads instead.
 */
using UnityEngine;

public class BomberBossHealth : MonoBehaviour
{
	public float timeOut = 20.0f;

	public GameObject ragdoll;
	public GameObject explosionCollider;
	public GameObject deadFX;
	public float currentHealth = 100;
	private float maxHP = 0;

	public virtual void  Awake (){
		Invoke("DestroyNow", timeOut);
	}

	// Use this for initialization
	public virtual void  Start (){
		maxHP = currentHealth;
	}

	public virtual void  Update (){
		if(currentHealth <= 0){
			Instantiate(ragdoll, transform.position, transform.rotation);
			GameObject explosion = Instantiate(explosionCollider, DataCenter.hitFinalPt, transform.rotation) as GameObject;
			Destroy(gameObject);
			// The explosion collider lives only 0.05 seconds, so it acts briefly.
			Destroy(explosion, 0.05f);
		}
	}
	public virtual void  DestroyNow (){
		Application.LoadLevel("War Scene Landscape HD");
	}
	public virtual void  Main (){
	}
}

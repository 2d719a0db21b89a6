/*
 * Drives a monster that walks along x to maxFrontX, idles for maxWaitTime, turns and walks back to
 * startX, then destroys itself. TreasureAction is a per-frame state machine: 0 walks out, 1 waits
 * and 2 walks back. TreasureTouch, also reached through autoDeath at the far point, swaps it for
 * TreasureDeath, which fades the sprite, spawns the effect and reports to the game manager.
 * startRotate mirrors the route, which flips each x comparison.
 */
using UnityEngine;
using System.Collections;

public class TreasureMonster : MonoBehaviour {
	[SerializeField]
	MyGameManager gameManager;
	[SerializeField]
	Animator animator;
	
	public float 	walkSpeed;
	[SerializeField]
	private float	maxFrontX;
	[SerializeField]
	private float 	maxWaitTime;
	[SerializeField]
	private float	DeathTime;
	[SerializeField]
	private GameObject colliderObje;
	
	[SerializeField]
	SpriteRenderer spriteRenderer;
	
	[SerializeField]
	GameObject deathEffect;
	
	/// <summary>
	/// Starts at 0, the walk-out state.
	/// </summary>
	private int state;
	private float startX;
	private float waitTime;
	public bool autoDeath;
	public bool crystalPayTreasure;
	public bool startRotate = false;
	
	
	void Start () {
		if (startRotate) {	
			// A 180° turn makes local right point toward -x, so this monster walks out toward
			// smaller x.
			transform.Rotate (Vector3.up * 180f);
		}
		startX = transform.position.x;


		StartCoroutine ("TreasureAction");
	}
	
	void TreasureTouch(){
		StopCoroutine ("TreasureAction");
		StartCoroutine ("TreasureDeath");
		// The tag change means tag-filtered touch checks that used the old tag no longer match
		// this collider while it dies.
		colliderObje.tag = "tapIgnore";
	}
	
	
	
	IEnumerator TreasureAction(){
		animator.Play (Animator.StringToHash ("Base Layer.Walk"));	
		while (true) {
			if(state == 0){
				// Translate works in local space, so once the object has turned 180° the same call
				// moves it the other way in world x.
				transform.Translate (Vector3.right * Time.deltaTime * walkSpeed);

					if((startRotate == false && transform.position.x >= maxFrontX) || (startRotate && transform.position.x <= maxFrontX)){
					if(autoDeath){
						TreasureTouch();
					}else{
						state = 1;
						animator.Play (Animator.StringToHash ("Base Layer.Idel"));	
					}
				}


			}else if(state == 1){
				waitTime += Time.deltaTime;
				
				if(waitTime >= maxWaitTime){
					state = 2;
					animator.Play (Animator.StringToHash ("Base Layer.Walk"));	
					transform.Rotate(Vector3.up * 180f);
				}
			}else{
				transform.Translate(Vector3.right * Time.deltaTime * walkSpeed);
				if((startRotate == false && transform.position.x <= startX)||(startRotate && transform.position.x >= startX)){
					break;
				}
			}
			
			yield return null;
		}
		Destroy (gameObject);
	}
	
	IEnumerator TreasureDeath(){
		animator.Play (Animator.StringToHash ("Base Layer.Dead"));	
		
		float time = 0;
		while (true) {
			time += Time.deltaTime;
			
			// Alpha is DeathTime minus elapsed time. With DeathTime 2 it is 1.5 after 0.5 s and 0
			// at 2 s, so it drops below 1 only in the last second.
			spriteRenderer.color = new Color(1,1,1,DeathTime - time);
			
			yield return null;
			
			// The check comes after the yield, so the frame drawn with the last alpha is shown
			// before the effect spawns.
			if(time >= DeathTime){
				break;
			}
		}
		if (deathEffect) {
		GameObject deathEffe = (GameObject)Instantiate (deathEffect, transform.position, Quaternion.identity);
			deathEffe.transform.parent = transform.parent;
			deathEffe.transform.localScale = Vector3.one;
		}
		gameManager.TreasureDeathEffect (transform.position, crystalPayTreasure);

		Destroy (gameObject);
		
	}
}

/*
 * DropDown makes the box fall slowly with no drag. Its first contact with a collider named
 * GroundCollider freezes it and destroys it half a second later. deathFalg stops later collisions
 * from repeating this.
 */
using UnityEngine;

public class TreasureBox : MonoBehaviour {
	[SerializeField]
	MyGameManager gameManeger;

	bool deathFalg=false;

	void DropDown(){
		GetComponent<Rigidbody2D>().gravityScale = 0.1f;
		GetComponent<Rigidbody2D>().drag = 0f;

	}

	void OnCollisionEnter2D(Collision2D col){
		if (deathFalg) {
			return;
		}

		var collider = col.collider;


		if (collider.name == "GroundCollider") {
			GetComponent<Rigidbody2D>().gravityScale = 0f; 
			GetComponent<Rigidbody2D>().drag = 100f;
			deathFalg = true;
			Destroy(gameObject,0.5f);
		}

	}
}

/*
 * A coin moves through three tags: tapIgnore while it falls, coin once it rests on the ground, and
 * tapIgnore again when collection starts. After that it moves to lerpTarget, credits its value and
 * destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Numerics;

/// <summary>
/// コイン。落ちて床で止まり、タップか数秒後に自動で回収される。宝箱などのコインはすぐ回収
/// </summary>
public class CoinObject : MonoBehaviour {
	[SerializeField]
	private MyGameManager gameManager;
	[SerializeField]
	private Transform lerpTarget;
	[SerializeField]
	private float lerpTime = 0.5f;
	[SerializeField]
	private float autoGetTime = 3f;
	[SerializeField]
	private float addXpowerRanda;
	[SerializeField]
	private float addYpower;
	[SerializeField]
	private float addYRandamPlus;

	private BigInteger value;

	//ドロップ時の処理
	void PopDrop(BigInteger value){
		this.value = value;
		// 落ちている間は拾えない
		tag = "tapIgnore";
		GetComponent<Rigidbody2D> ().gravityScale = 1f;
		GetComponent<Rigidbody2D> ().AddForce (new Vector2(Random.Range (-addXpowerRanda,addXpowerRanda),addYpower+Random.Range (-1*addYRandamPlus,addYRandamPlus)));
	}

	//すぐ回収
	void HasteLerp(BigInteger value){
		this.value = value;
		LerpStart(1);
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.collider.name == "GroundCollider") {
			GetComponent<Rigidbody2D> ().gravityScale = 0f;
			GetComponent<Rigidbody2D> ().drag = 200;
			GetComponent<Rigidbody2D> ().angularDrag = 200;
			tag = "coin";
			// With the default autoGetTime this fires 3 to 4 seconds after landing, since
			// Random.value adds 0 to 1.
			Invoke ("AotoLerp", autoGetTime + Random.value);
		}
	}

	// 拾われていなければ自動で回収
	void AotoLerp(){
		// A coin that is already being collected carries tapIgnore, so a repeated call, such as
		// one from a second landing, does not start collection again.
		if (tag == "coin") {
			LerpStart (1);
		}
	}

	// 回収開始。タグを変えて二度数えない
	void LerpStart(int speed){
		tag = "tapIgnore";
		StartCoroutine ("GetLerp");
	}

	IEnumerator GetLerp(){
		// Without a target the coin stays where it is, but it is still credited after lerpTime.
		if (lerpTarget) {
			iTween.MoveTo (gameObject, lerpTarget.position, lerpTime);
		}
		yield return new WaitForSeconds (lerpTime);
		gameManager.GetMoney (value);
		Destroy (gameObject);
	}
}

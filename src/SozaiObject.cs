/*
 * Drives a dropped material from launch to pickup. PopDrop pushes it with random force and picks
 * its sprite; landing on the object named GroundCollider freezes it and tags it sozai. Three to
 * four seconds later AotoLerp calls Get if it is still tagged so. Get fades it out, then credits
 * one unit to MyGameManager and destroys it. The tapIgnore tag marks the states in which it is not
 * to be picked up.
 */
using UnityEngine;
using System.Collections;

public class SozaiObject : MonoBehaviour {
	[SerializeField]
	private MyGameManager gameManager;
	[SerializeField]
	private UISprite GraficSprite;

	[SerializeField]
	private ParticleSystem particle;

	[SerializeField]
	private float addXpowerRanda;
	[SerializeField]
	private float addYpower;
	[SerializeField]
	private float addYRandamPlus;

	public int sozaiId;

	//(int)=>void
	//ドロップ時の処理
	void PopDrop(int id){
		sozaiId = id;
		tag = "tapIgnore";
		GetComponent<Rigidbody2D> ().gravityScale = 1f;
		// The x push is 0 to addXpowerRanda; the y push is addYpower plus or minus addYRandamPlus.
		GetComponent<Rigidbody2D> ().AddForce (new Vector2(Random.Range (0f,addXpowerRanda),addYpower+Random.Range (-1*addYRandamPlus,addYRandamPlus)));
		// Sprite names count from 1, so id 0 uses sozai_1.
		GraficSprite.spriteName="sozai_"+(sozaiId+1).ToString ();
	}

	//ground collider 接触判定
	void OnCollisionEnter2D(Collision2D col){
		//床との接触判定
		if (col.collider.name == "GroundCollider") {
			Debug.Log ("touch collider");
			//床との接触で重力を無効にすることで、ドロップ素材落下表現
			GetComponent<Rigidbody2D> ().gravityScale = 0f;
			// Zero gravity with heavy drag holds it where it landed.
			GetComponent<Rigidbody2D> ().drag = 200;
			GetComponent<Rigidbody2D> ().angularDrag = 200;
			transform.rotation = Quaternion.identity;
			tag = "sozai";
			//自動取得用
			Invoke ("AotoLerp",3+Random.value);
		}
	}
	// 取得されていなければ自動で取得する
	void AotoLerp(){
		// Collects only if the tag is still sozai, so it does nothing once Get has already
		// started.
		if (tag == "sozai") {
			Get ();
		}
	}
	//切り替え可能タグへ
	//入手の際に呼ばれるやーつ
	void Get ()
	{
		// Retagging first makes AotoLerp's check fail, so the effect cannot run twice.
		tag = "tapIgnore";
		StartCoroutine ("GetEffect");
	}
	//素材ゲットのエフェクト
	IEnumerator GetEffect(){
		//イージングのやーつ
		float endTime = 2;
		float time = 0;
		while (true) {
			time += Time.deltaTime;
			// Intensity falls from about 1 to 0 over endTime = 2 s and drives the alpha, the
			// upward drift speed and the particle size.
			float nowINtens = (endTime - time)/2;
			GraficSprite.color = new Color (1, 1, 1, nowINtens);
			transform.Translate (Vector3.up * Time.deltaTime * (nowINtens/2));
			particle.startSize =0.1f*nowINtens ;
			if (time >= endTime) {
				break;
			}
			yield return null;
		}
		//素材取得の処理
		gameManager.GetSozai (sozaiId,1);
		// The unit is credited only after the fade finishes, then the object is removed.
		Destroy (gameObject);
	}

}

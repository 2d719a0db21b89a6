/*
 * Rotates and shifts a spawned effect on start, drifts it by translateDirection each second, and
 * after destroyTime spawns any endEffect and destroys itself.
 */
using UnityEngine;

public class EffectMove : MonoBehaviour {

	//エフェクトの移動とエフェクト消滅

	[SerializeField]
	private float destroyTime;
	[SerializeField]
	private Vector3 translateDirection;
	[SerializeField]
	private Vector3 startRotate;
	[SerializeField]
	private GameObject endEffect;
	[SerializeField]
	private float depth;

	void Start () {
		transform.eulerAngles = startRotate;
		var depth = transform.localPosition;
		depth.z += this.depth;
		transform.localPosition = depth;
		// Invoke finds the method by its name string, so renaming DestoryEnd breaks this without
		// an error.
		Invoke ("DestoryEnd", destroyTime);
	}
	
	// Update is called once per frame
	void Update () {
		if (translateDirection != Vector3.zero) {
			transform.Translate (translateDirection * Time.deltaTime);
		}
	}

	void DestoryEnd()
	{
		
		if (endEffect) {
			Instantiate (endEffect, this.gameObject.transform.position, Quaternion.identity);
		}
		Destroy (this.gameObject);
	}
}

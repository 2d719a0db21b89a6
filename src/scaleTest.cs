using UnityEngine;

/// <summary>
/// Scales this object from normal size to double width, repeating without end.
/// </summary>
public class scaleTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Resetting to one first gives the tween a known starting width, so the loop always runs
		// from 1 to 2.
		transform.localScale = Vector3.one;
		 iTween.ScaleTo( this.gameObject, iTween.Hash("x",2f,"looptype",iTween.LoopType.loop) );

	}

	// Update is called once per frame
	void Update () {

	}
}

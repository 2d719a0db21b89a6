/*
 * Scrolls the renderer's main texture to the left for timeMax seconds on each StartMove call.
 * moveT keeps its total between runs, so each run resumes where the last one stopped.
 */
using UnityEngine;
using System.Collections;

public class BackGroundTest : MonoBehaviour {
	[SerializeField]
	Renderer renderer;

	float moveT;

	public float speed = 0.1f;

	public float timeMax = 2.0f;

	public void StartMove () {
		// Stopping by name first means a second call restarts the timer instead of running two
		// loops at once.
		StopCoroutine ("backGroundMove");
		StartCoroutine ("backGroundMove");
	}

	IEnumerator backGroundMove () {
		float time = 0.0f;

		while (true) {
			// Repeat wraps the value into 0..1, and the sign flip makes it 0..-1; for example,
			// moveT 15 and speed 0.1 give -0.5.
			float x = Mathf.Repeat(moveT * speed, 1.0f) * -1f;
			Vector2 offset = new Vector2(x, 0f);

			renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
			time += Time.deltaTime;
			moveT += Time.deltaTime;

			if (time > timeMax) {
				break;
			}

			yield return null;
		}
	}
}

/*
 * Runs once when the scene starts, then removes itself. It hides the mediation object if one is
 * set, shows the interstitial and game UI roots, and stops any iTween on the title label. It then
 * has the game manager fade the title panel and start helper attacks.
 */
using UnityEngine;

public class Title : MonoBehaviour {
	[SerializeField]
	private GameObject mediation;
	[SerializeField]
	private GameObject gameInterstitial;

	[SerializeField]
	MyGameManager gameManager;

	[SerializeField]
	UIPanel titleUIPanel;
	[SerializeField]
	GameObject gameUIRoot;

	[SerializeField]
	GameObject titleUILabel;



	// Use this for initialization
	void Start () {
		GameStart ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void GameStart(){
		if (mediation) {
			mediation.SetActive(false);
		}
		gameInterstitial.SetActive (true);
		if (titleUILabel) {
			iTween.Stop(titleUILabel);
		}
		gameUIRoot.SetActive (true);

		// The fade runs on the game manager, so it keeps running after this component is destroyed
		// just below.
		gameManager.StartCoroutine ("UIPanelAlphaDown", new object[]{titleUIPanel, -1f});

		gameManager.HelperAttackStart ();

		Destroy (this);
	}

}

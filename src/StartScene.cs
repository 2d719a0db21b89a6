/*
 * On start, begins loading the scene at build index 1 asynchronously.
 */
using UnityEngine;

public class StartScene : MonoBehaviour {


	private void Start () {
		Application.LoadLevelAsync (1);
	}

}

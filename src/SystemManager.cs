/*
 * On first run registers the user and stores the generated id; otherwise logs in. In both cases it
 * then registers the referrer type. Setting update fetches the server time into MyGameManager.
 */
using System;
using UnityEngine;
using Cross;

/// <summary>
/// シーンのシステム。通信をこのオブジェクトで動かし、初回はユーザー登録、以降はログインする
/// </summary>
public class SystemManager : MonoBehaviour {
	[SerializeField]
	private MyGameManager gameManager;

	// trueにするとサーバー時間を取りに行く
	public bool update;

	void Awake () {
		// シーンを読み直しても、残っている最初の物で通信を続ける
		if (JsonManager.MonoBehaviour == null) {
			JsonManager.Initialize(this);
		}
	}

	void Start () {
		if (string.IsNullOrEmpty(Utility.GenerateId)) {
			Cross.Service.UserRegister(delegate(UserJsonObject user) {
				Utility.GenerateId = user.generateId;
				Cross.Service.RegisterReferrerType();
			});
		} else {
			Cross.Service.UserLogin(delegate(UserJsonObject user) {
				Cross.Service.RegisterReferrerType();
			});
		}
	}

	void Update () {
		if (update) {
			// Cleared before the request, so each time the flag is set one request is sent.
			update = false;
			Cross.Service.LoadServerTime(delegate(DateTime time) {
				gameManager.TimeGet(time);
			});
		}
	}
}

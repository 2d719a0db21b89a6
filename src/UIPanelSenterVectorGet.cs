/*
 * Switches between NGUI menu panels with fades and moves a connector sprite onto the chosen icon.
 * CenterVectorGet restarts PanelChenge, which waits on EndFeard to fade out the panel at backNum.
 * PanelChenge then shows and resets the panel at chengeNum, swaps the frame and connector sprites,
 * tells the game manager and waits on StartFeard. These coroutines hand off through flags they
 * poll. ConectionRecede and NobiruyoConection shrink or grow the connector's x scale. Every
 * animation here shares one time field and lasts alphaString seconds.
 */
using UnityEngine;
using System.Collections;

public class UIPanelSenterVectorGet : MonoBehaviour {
	[SerializeField]
	MyGameManager	gameManager;
	
	[SerializeField]
	SettingManager	settingManager;
	
	[SerializeField]
	float	startY = -215f;
	[SerializeField]
	float 	intarbal = 100f;
	[SerializeField]
	UIPanel[]	windowsPanelRoots;
	[SerializeField]
	UIPanel framePanel;
	[SerializeField]
	UISprite frameSprite;
	[SerializeField]
	UISprite conectionSprite;
	
	
	int chengeNum;
	bool nowChenging;
	
	bool endFeardFlag = false;
	bool startFeardFlag = false;
	float time = 0;
	[SerializeField]
	int backNum = 1;
	
	[SerializeField]
	Texture[] frames_setter;
	[SerializeField]
	Texture[] conections_setter;
	[SerializeField]
	bool enable;
	
	
	/// <summary>
	/// This is the length in seconds of every fade and connector animation. At 0.2, an alpha of
	/// time/0.2 reaches 0.5 after 0.1 s.
	/// </summary>
	float alphaString = 0.2f;
	
	[SerializeField]
	Transform[] IconSpriteTrans;
	
	bool endRecedeFlag = false;
	/// <summary>
	/// The connector's x scale when fully extended.
	/// </summary>
	float conectionMaxX = 1;
	
	void CenterVectorGet(int num){
		if (enable) {
			chengeNum = num;
			nowChenging = true;
			// Stopping by name ends only PanelChenge itself, so an EndFeard or StartFeard it
			// already started keeps running.
			StopCoroutine ("PanelChenge");
			StartCoroutine ("PanelChenge");
		}
	}
	
	IEnumerator PanelChenge(){
		// When backNum is out of range, the fade-out and hide are skipped and the new panel simply
		// appears.
		if(backNum >= 0 && backNum < windowsPanelRoots.Length){
			endFeardFlag = false;
			StartCoroutine("EndFeard");
			while(endFeardFlag == false){
				yield return null;
			}
			windowsPanelRoots[backNum].gameObject.SetActive(false);
			
		}
		
		// chengeNum must be a valid index into windowsPanelRoots, frames_setter, conections_setter
		// and IconSpriteTrans, since each is read at it.
		windowsPanelRoots[chengeNum].gameObject.SetActive(true);
		UIScrollView scroll = windowsPanelRoots[chengeNum].gameObject.GetComponent<UIScrollView>();
		if(scroll){
			scroll.ResetPosition();
		}
		
		// Sprite names are taken from the names of the textures at the same index.
		frameSprite.spriteName = frames_setter [chengeNum].name;
		conectionSprite.spriteName = conections_setter [chengeNum].name;
		
		// Reparenting, then resetting scale and position, places the connector relative to the
		// chosen icon.
		conectionSprite.transform.parent = IconSpriteTrans [chengeNum];
		conectionSprite.transform.localScale = Vector3.one;
		
		// The handedness setting picks the side the tab sits on the icon: +28 or -28.
		if (settingManager.SettingOn [(int)SettingType.Handedness]) {
			conectionSprite.transform.localPosition = new Vector3(28,0,0);
		} else {
			conectionSprite.transform.localPosition = new Vector3(-28,0,0);
		}
		
		gameManager.MunuPanelChengeCall(chengeNum, backNum);
		// backNum names the new panel before it fades in, so a change that interrupts the fade-in
		// fades out and hides this panel.
		backNum = chengeNum;
		startFeardFlag = false;
		StartCoroutine ("StartFeard");
		while(startFeardFlag == false){
			yield return null;
		}
		
		nowChenging = false;
	}
	
	IEnumerator EndFeard(){
		time = 0;
		while(time < alphaString){
			time += Time.deltaTime;
			// Time can overshoot alphaString on the last step, giving a slightly negative alpha.
			// The values are therefore set to exactly 0 after the loop.
			windowsPanelRoots[backNum].alpha = 1 - time / alphaString;
			framePanel.alpha = 1 - time / alphaString;
			yield return null;
		}
		
		windowsPanelRoots[backNum].alpha = 0;
		framePanel.alpha = 0;
		endFeardFlag = true;
	}
	
	IEnumerator StartFeard(){
		time = 0;
		while(time < alphaString){
			time += Time.deltaTime;
			// This is the mirror of EndFeard, rising from 0. The loop ends by clamping to 1 and
			// setting the flag PanelChenge waits on.
			windowsPanelRoots[chengeNum].alpha = time / alphaString;
			framePanel.alpha = time / alphaString;
			yield return null;
		}
		
		windowsPanelRoots[chengeNum].alpha = 1f;
		framePanel.alpha = 1;
		startFeardFlag = true;
	}


	void ConectionRecede(){
		Debug.Log ("引っ込む");

			endRecedeFlag = false;
			// The shrink counts as a change in progress until it sets nowChenging back to false.
			nowChenging = true;
			// Stopping the grow first keeps the two scale animations from running at once.
			StopCoroutine ("NobiruConection");
			StopCoroutine ("StartRecedeConection");
			StartCoroutine ("StartRecedeConection");
	}

	IEnumerator StartRecedeConection(){
		time = 0;
		while (time < alphaString) {
			time += Time.deltaTime;
			Vector3 sc = conectionSprite.gameObject.transform.localScale;
			// With conectionMaxX 1 and alphaString 0.2, the x scale is 0.5 after 0.1 s and set to
			// exactly 0 at the end.
			sc.x = conectionMaxX * (1 - time / alphaString);
			conectionSprite.gameObject.transform.localScale = sc;
			// The sprite is switched off and on again on each step of the scale change.
			conectionSprite.enabled = false;
			conectionSprite.enabled = true;
			yield return null;
		}
			Vector3 las = conectionSprite.gameObject.transform.localScale;
			las.x = 0;
			conectionSprite.gameObject.transform.localScale = las;
			endRecedeFlag = true;
			nowChenging = false;
	}
	
	/// <summary>
	/// Cancels any shrink in progress before growing.
	/// </summary>
	void NobiruyoConection(){

			StopCoroutine ("StartRecedeConection");
			StartCoroutine ("NobiruConection");
	}
	
	IEnumerator NobiruConection(){
		// Waits two frames, then skips the animation if the connector is already at full width,
		// leaving nowChenging as it is.
		yield return null;
		yield return null;
		if (conectionSprite.gameObject.transform.localScale.x == conectionMaxX) {
						yield break;
				}
		Debug.Log ("でる");
			time = 0;
			while (time < alphaString) {
				time += Time.deltaTime;
				Vector3 sc = conectionSprite.gameObject.transform.localScale;
				// Growth starts from zero width, not from the width a cancelled shrink reached.
				sc.x = conectionMaxX * (time / alphaString);
				conectionSprite.gameObject.transform.localScale = sc;
				conectionSprite.enabled = false;
				conectionSprite.enabled = true;
				yield return null;
			}
			Vector3 scl = conectionSprite.gameObject.transform.localScale;
			scl.x = conectionMaxX;
		conectionSprite.gameObject.transform.localScale = scl;
		nowChenging = false;
	}
}

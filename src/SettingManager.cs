/*
 * Runs the settings menu. FeadInOrOut slides GridTransform between two local heights and spins the
 * button, and movingFlag blocks input until MoveEnd runs feadTime later. SettingChenge flips
 * SettingOn[num], updates that icon, and passes the change on by SettingType. Language goes to
 * gameManager and BGM goes to soundManager. Handedness goes through a coroutine that freezes
 * touch, shows a wait panel for two seconds, then repositions the layout in HandTypeChenge.
 */
using UnityEngine;
using System.Collections;

public class SettingManager : MonoBehaviour {

	/// <summary>
	/// マイゲームマネージャー呼び出す用
	/// </summary>
	[SerializeField]
	MyGameManager	gameManager;
	[SerializeField]
	SoundManager	soundManager;
	
	[SerializeField]
	UICamera	uiCamera;
	[SerializeField]
	UIScrollView	uiScrollView;
	
	[SerializeField]
	SpringPanel[]	iconSpringPanels;
	
	[SerializeField]
	UIPanel		pleaseWaitPanel;
	
	[SerializeField]
	Transform	MenuInfoRoot;
	
	[SerializeField]
	Transform	FlamePanel;
	
	[SerializeField]
	Transform	MenuScroolPanel;
	
	[SerializeField]
	Transform	ConectionObje;
	
	[SerializeField]
	Transform	RayShotObje;
	
	
	[SerializeField]
	UISprite[] settingIconSprites;
	
	/// フリームの入りと、出の高さ
	[SerializeField]
	float	InHaight;
	[SerializeField]
	float	OutHaight;
	
	/// メニュー画面を出し入れするGridのTransform
	[SerializeField]
	Transform	GridTransform;
	
	[SerializeField]
	float	feadTime;
	
	[SerializeField]
	GameObject	settingButtonObje;
	
	/// どのメニューをONにするか
	public	bool[]	SettingOn;
	
	/// メニューが動いている途中かのフラグ
	bool	movingFlag;

	// ONの時のスプライトネームを
	private string[] OnSpriteName = new string[6]{
		"SE_on","BGM_on","Language_jp","Handedness_right",string.Empty,string.Empty
	};
	
	// OFFの時のスプライトネームを
	private string[] OffSpriteName = new string[6]{
		"SE_off","BGM_off","Language_eg","Handedness_left",string.Empty,string.Empty
	};
	
	/// フリームがINしているかどうか
	bool	InFeadFlag =  true;
	
	/// <summary>
	/// True while the handedness coroutine runs; it blocks repeated handedness toggles.
	/// </summary>
	bool	handnessChengeWaitingFlag;
	
	/// <summary>
	/// 設定部分の入り、出。タッチ反応してるなら。呼んだら反対の動きをする
	/// </summary>
	public void FeadInOrOut(){
		///	モーション途中なら弾く
		if(movingFlag)return;
		// Stops any running tween so the new MoveTo does not mix with leftover motion.
		iTween.Stop(GridTransform.gameObject);
		
		// True moves to InHaight and spins +360 degrees; false moves to OutHaight and spins -360.
		if(InFeadFlag){
			iTween.MoveTo(GridTransform.gameObject,	iTween.Hash(
			"y",InHaight,
			"islocal",true,
			"time",feadTime));
			
			iTween.RotateAdd(settingButtonObje,iTween.Hash("z",360,"time",feadTime));
			
		}else{
			iTween.MoveTo(GridTransform.gameObject,	iTween.Hash(
			"y",OutHaight,
			"islocal",true,
			"time",feadTime));
			
			iTween.RotateAdd(settingButtonObje,iTween.Hash("z",-360,"time",feadTime));
			
		}
		
		// Flips the direction, so the next call reverses this one.
		InFeadFlag = InFeadFlag? false : true;
		movingFlag = true;
		// The delay equals the tween time, so input unlocks when the motion ends.
		Invoke("MoveEnd",feadTime);
	}
	
	void MoveEnd(){
		movingFlag = false;
	}
	
	/// <summary>
	/// そのフラグに対応したスプライトになるように。
	/// </summary>
	public void SettingIconSet(int num){
		// num indexes SettingOn, both name arrays and settingIconSprites. For example num 1 with
		// its flag on gives "BGM_on". Entries 4 and 5 are empty, so those icons keep their current
		// sprite.
		if(SettingOn[num]){
			if(OnSpriteName[num] != string.Empty){
				settingIconSprites[num].spriteName = OnSpriteName[num];	
			}
		}else{
			if(OffSpriteName[num] != string.Empty){
				settingIconSprites[num].spriteName = OffSpriteName[num];	
			}
		}
	}
	
	/// <summary>
	///引数によって　設定を変更するかを決める。 
	///引数はUIButton Clickにつけている奴
	/// </summary>
	/// <param name="num">Number.</param>
	public void SettingChenge(int num){
		if(movingFlag)return;
		
		///	メニューのアイコンが流れてる部分で反応しないように
		if(num == (int)SettingType.Handedness ){
			
			// A handedness toggle is refused while any icon SpringPanel is still enabled.
			if(handnessChengeWaitingFlag) return;
			
			for (int i = 0 ; i < iconSpringPanels.Length ; ++i) {
				if (iconSpringPanels[i].enabled) {
					return;
				}
			}
			
			// && binds tighter than ||, so this passes on exactly one touch with no scroll lerp,
			// or always in the editor. The empty body means continue.
			if (Input.touchCount == 1 && !uiScrollView.touchLerping || Application.isEditor) {
			}else{
				return;
			}
		}
		
		if(SettingOn[num]){
			SettingOn[num] = false;
		}else{
			SettingOn[num] =true;
		}
		
		SettingIconSet( num );
		
		///	各メソッドを呼ぶ
		if(num == (int)SettingType.Se){
			
		}
		else if( num == (int)SettingType.Language){
			gameManager.LanguageChenge();
		}
		else if(num == (int)SettingType.Bgm){
			// Receives the state after the flip above.
			soundManager.BGMPlay( SettingOn[(int)SettingType.Bgm] ,0);
		}
		else if(num == (int)SettingType.Handedness){
			
			for (int i = 0 ; i < iconSpringPanels.Length ; ++i) {
				if (iconSpringPanels[i].enabled) {
					return;
				}
			}
			
			if (Input.touchCount == 1 && !uiScrollView.touchLerping || Application.isEditor) {
				// Touch is disabled before the coroutine starts and stays off until it ends.
				DisplayFreeze( false );
				handnessChengeWaitingFlag = true;
				StartCoroutine("HandTypeChengeWaiting");
			}
		}
		else if(num == (int)SettingType.Evaluation){
			
			Application.OpenURL( "https://play.google.com/store/apps/details?id=com.obveza.cookbash" );
		}
		else if(num == (int)SettingType.Ranking){
			
		}
	}
	
	/// <summary>
	/// 利き手を切り替えた時に一秒だけ画面に触れないようにして、スプリングパネルの誤動作を防ぐ
	/// </summary>
	/// <returns>The type chenge waiting.</returns>
	IEnumerator HandTypeChengeWaiting(){
		
		// Shows the wait panel before the pause.
		gameManager.UIPanelActiveChenge(true,pleaseWaitPanel);
		
		yield return new WaitForSeconds(2.0f);
		
		// Packs the panel and -1.0f into one array, because a string-named StartCoroutine passes a
		// single argument.
		gameManager.StartCoroutine("UIPanelAlphaDown",new object[2]{ pleaseWaitPanel, -1.0f });
		HandTypeChenge();
		
		handnessChengeWaitingFlag = false;
		// Re-enables touch only after the layout has switched.
		DisplayFreeze( true );
	}

	///　UICameraのEnabledを弄って、触れなくする
	public void DisplayFreeze(bool set){
		// false disables the UICamera and sets TouchBanFlag; true restores both.
		uiCamera.enabled = set;
		gameManager.TouchBanFlag = !set;
	}
	
	/// <summary>
	/// 利き手の設定を切り替える
	/// </summary>
	public void HandTypeChenge(){
		
		// The two branches mirror the layout. ConectionObje x is 28 or -28 and is turned 180
		// degrees about Y in the false branch, and RayShotObje x is -149 or 149.
		if(SettingOn[(int)SettingType.Handedness]){
			
			MenuInfoRoot.localPosition = Vector3.zero;
			
			FlamePanel.localPosition = new Vector3(0,0,1.0f);
			
			// localPosition returns a copy, so x is edited on a local variable and written back.
			var setPosi = MenuScroolPanel.localPosition;
			setPosi.x = -7.12f;
			MenuScroolPanel.localPosition = setPosi;
			
			var setConectionPosi = ConectionObje.localPosition;
			setConectionPosi.x = 28.0f;
			ConectionObje.localPosition = setConectionPosi;
			
			ConectionObje.eulerAngles = Vector3.zero;
			
			ConectionObje.localScale = Vector3.zero;
			
			RayShotObje.localPosition = new Vector3(-149,-224,-47.0f);
			
		}else{
			
			MenuInfoRoot.localPosition = new Vector3(-74.0f,0,0);
			
			FlamePanel.localPosition = new Vector3(-70,0,1.0f);
			
			var setPosi = MenuScroolPanel.localPosition;
			setPosi.x = 330.0f;
			MenuScroolPanel.localPosition = setPosi;
			
			var setConectionPosi = ConectionObje.localPosition;
			setConectionPosi.x = -28.0f;
			ConectionObje.localPosition = setConectionPosi;
			
			ConectionObje.eulerAngles = new Vector3(0,180,0);
			
			ConectionObje.localScale = Vector3.zero;
			
			RayShotObje.localPosition = new Vector3(149,-224,-47.0f);
		}
	}
}

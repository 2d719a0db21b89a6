/*
 * Plays sound effects and background music through one AudioSource, following the SE and BGM
 * switches in SettingManager; effects use PlayOneShot, so they can overlap the music.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	/*
     * 0 プレイヤーダメージ数値
	 * 1 敵最弱Damage数値
	 * 2 敵弱Damage数値
	 * 3 敵中Damage数値
	 * 4 敵強Damage数値
	 * 5 敵最強Daage数値
	 * 6 クリティカル音
	 * */
	// 設定マネージャー
	[SerializeField]
	private SettingManager settingManager;
	//オーディオソース持ってくるよ
	[SerializeField]
	private AudioSource audioSourse;
	// AudioSourse格納先
	[SerializeField]
	private AudioClip[] seClip;
	[SerializeField]
	private AudioClip[] bgmClip;

	//セットされている音楽を再生
	public void SEPlay(int id){
		//SEの設定とタップ音の設定
		if(settingManager.SettingOn[(int)SettingType.Se]){
			//AudioSourceのON-OFF設定
			if(audioSourse.enabled){
	            //一回ならす
				audioSourse.PlayOneShot(seClip[id]);
			}
		}
	}

	// (set,ID)
	// BGM再生
	public void BGMPlay(bool set , int id){
		//AudioSourceが有効なら
			if(audioSourse.enabled){
				// Music starts only when requested with the BGM setting on and nothing playing, so
				// a call with another id during playback keeps the current clip.
				if(set&&settingManager.SettingOn[(int)SettingType.Bgm]){
					if(!audioSourse.isPlaying){
						audioSourse.clip = bgmClip [id];
						audioSourse.Play();
					}
				}else{
					// A false set or the BGM setting off stops whatever the source is playing.
					audioSourse.Stop();
				}
			}
	}

}

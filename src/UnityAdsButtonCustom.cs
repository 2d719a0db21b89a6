/*
 * Shows a rewarded video and grants the reward only when the result is Finished; a skipped or
 * failed view gives nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Numerics;

/// <summary>
/// 広告を見たらご褒美。コインは確認文の通りドロップ50倍分、クリスタルは5個
/// </summary>
public class UnityAdsButtonCustom : MonoBehaviour {
	public enum PresentType {
		Money,
		Crystal,
	}

	public PresentType presentType;

	[SerializeField]
	private MyGameManager gameManager;
	[SerializeField]
	private string placementId = "rewardedVideo";

	public void OnClickSend(){
		ShowOptions options = new ShowOptions();
		options.resultCallback = delegate(ShowResult result) {
			if (result == ShowResult.Finished) {
				Present();
			}
		};
		Advertisement.Show(placementId, options);
	}

	void Present(){
		if (presentType == PresentType.Money) {
			// 10枚×ドロップ5倍 = 50倍
			gameManager.TreasureCoinCreate(gameManager.treasureCoinCreatePosiBack, 5);
		} else {
			// Crystal rewards add a fixed 5, whatever the stage.
			gameManager.CrystalValueChenge(new BigInteger(5));
		}
	}
}

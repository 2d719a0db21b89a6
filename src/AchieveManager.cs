using UnityEngine;
using System.Numerics;

/// <summary>
/// アチーブ。種類ごとに五つの目標があり、達成したものを受け取るとクリスタルがもらえる
/// </summary>
public class AchieveManager : MonoBehaviour {
	[SerializeField]
	private MyGameManager gameManager;
	[SerializeField]
	private SettingManager settingManager;
	[SerializeField]
	private UILabel[] achieveNameLabel;
	[SerializeField]
	private UILabel[] achieveValueLabel;
	[SerializeField]
	private UILabel[] achieveCountLabel;
	[SerializeField]
	private UISprite[] achieveButtonSprite;

	// 種類ごとの受け取り済みの数
	public int[] AchieveLevel = new int[(int)AchieveType.Length];

	private const int goalCount = 5;

	// AchievementTypeの順の目標
	private static readonly long[][] goals = new long[][]{
		new long[]{100, 1000, 10000, 100000, 1000000},
		new long[]{50, 100, 150, 300, 500},
		new long[]{200, 600, 1000, 3000, 10000},
		new long[]{100, 1000, 10000, 100000, 1000000},
		new long[]{1, 5, 10, 25, 50},
		new long[]{1000, 10000, 100000, 1000000, 10000000},
		new long[]{100, 500, 1000, 10000, 100000},
		new long[]{1, 5, 10, 25, 50},
	};

	// 何個目の目標かでもらえるクリスタル
	private static readonly int[] rewardCrystals = new int[]{5, 10, 20, 30, 50};

	private static readonly string[] namesJp = new string[]{"総撃破数", "最高到達ステージ", "総ステージ進行数", "総タップ数", "総リスタート回数", "総ヘルパーLv.UP数", "総ボーナスエネミー撃破数", "総料理実行数"};
	private static readonly string[] namesEn = new string[]{"Total Enemy Kill", "Highest Stage", "Total Stage", "Total Tap", "Total Restart", "Total Helper Lv.UP", "Total Bonus Enemy", "Total Cooking"};

	/// <summary>
	/// 次の目標に届いていれば受け取り、もらえるクリスタルを返す。届いていなければ0
	/// </summary>
	public BigInteger AchieveLevelUpCheck(int id){
		if (!GoalReached(id)) {
			return BigInteger.Zero;
		}
		BigInteger crystal = new BigInteger(rewardCrystals[AchieveLevel[id]]);
		AchieveLevel[id]++;
		NowGetedAchieveCountUpDate(id);
		TextUpdate(id);
		return crystal;
	}

	private bool GoalReached(int id){
		return AchieveLevel[id] < goalCount && gameManager.achieveVaule[id] >= new BigInteger(goals[id][AchieveLevel[id]]);
	}

	public void TextUpdate(int id){
		string name = settingManager.SettingOn[(int)SettingType.Language] ? namesJp[id] : namesEn[id];
		if (AchieveLevel[id] < goalCount) {
			achieveNameLabel[id].text = name + " " + goals[id][AchieveLevel[id]];
			achieveValueLabel[id].text = gameManager.ChengeDigitM(gameManager.achieveVaule[id]) + "/" + gameManager.ChengeDigitM(new BigInteger(goals[id][AchieveLevel[id]]));
		} else {
			achieveNameLabel[id].text = name;
			achieveValueLabel[id].text = gameManager.ChengeDigitM(gameManager.achieveVaule[id]);
		}
		achieveButtonSprite[id].color = GoalReached(id) ? Color.yellow : new Color(0.5f, 0.5f, 0.5f);
	}

	public void NowGetedAchieveCountUpDate(int id){
		achieveCountLabel[id].text = AchieveLevel[id] + "/" + goalCount;
	}
}

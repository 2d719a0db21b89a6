//アチーブ統計関連データ種類
public enum AchieveType
{
    /// <summary>総撃破数</summary>
    totalEnemyKill=0,
    /// <summary>最高到達ステージ</summary>
    heightestStage,
    /// <summary>総ステージ進行数</summary>
    totalStageCount,
    /// <summary>総タップ数</summary>
    totalTapCount,
    /// <summary>総リスタート回数</summary>
    totalRestart,
    /// <summary>総ヘルパーレベルアップ数</summary>
    totalHelperLevelupCount,
    /// <summary>総妖精獲得数</summary>
    totalFairyGet,
    /// <summary>総料理実行数</summary>
    totalCookingCount,
	/// <summary>
	/// Length counts the statistic kinds above, so new kinds must go before it to keep the count
	/// and existing values unchanged.
	/// </summary>
	Length,
}

//達成度パネルに表示するデータ種類
public enum AchievementType
{
	/// <summary>総撃破数 100</summary>
    Total_Enemy_Kill_100=0,
	/// <summary>総撃破数 1,000</summary>
    Total_Enemy_Kill_1000,
	/// <summary>総撃破数 10,000</summary>
    Total_Enemy_Kill_10000,
	/// <summary>総撃破数 100,000</summary>
    Total_Enemy_Kill_100000,
	/// <summary>総撃破数 1,000,000</summary>
    Total_Enemy_Kill_1000000,

	/// <summary>最高到達ステージ 50</summary>
    Highest_Stage_50,
	/// <summary>最高到達ステージ 100</summary>
    Highest_Stage_100,
	/// <summary>最高到達ステージ 150</summary>
    Highest_Stage_150,
	/// <summary>最高到達ステージ 300</summary>
    Highest_Stage_300,
	/// <summary>最高到達ステージ 500</summary>
    Highest_Stage_500,

	/// <summary>総ステージ進行数 200</summary>
    Total_Stage_200,
	/// <summary>総ステージ進行数 600</summary>
    Total_Stage_600,
	/// <summary>総ステージ進行数 1000</summary>
    Total_Stage_1000,
	/// <summary>総ステージ進行数 3000</summary>
    Total_Stage_3000,
	/// <summary>総ステージ進行数 10000</summary>
    Total_Stage_10000,

	/// <summary>総タップ数 100</summary>
    Total_Tap_100,
	/// <summary>総タップ数 1,000</summary>
    Total_Tap_1000,
	/// <summary>総タップ数 10,000</summary>
    Total_Tap_10000,
	/// <summary>総タップ数 100,000</summary>
    Total_Tap_100000,
	/// <summary>総タップ数 1,000,000</summary>
    Total_Tap_1000000,

	/// <summary>総リスタート回数 1</summary>
    Total_Restart_1,
	/// <summary>総リスタート回数 5</summary>
    Total_Restart_5,
	/// <summary>総リスタート回数 10</summary>
    Total_Restart_10,
	/// <summary>総リスタート回数 25</summary>
    Total_Restart_25,
	/// <summary>総リスタート回数 50</summary>
    Total_Restart_50,

	/// <summary>総ヘルパーLv.UP数 1,000</summary>
    TotalHelperLvUP_1000,
	/// <summary>総ヘルパーLv.UP数 10,000</summary>
    TotalHelperLvUP_10000,
	/// <summary>総ヘルパーLv.UP数 100,000</summary>
    TotalHelperLvUP_100000,
	/// <summary>総ヘルパーLv.UP数 1,000,000</summary>
    TotalHelperLvUP_1000000,
	/// <summary>総ヘルパーLv.UP数 10,000,000</summary>
    TotalHelperLvUP_10000000,
	
	/// <summary>総ボーナスエネミー撃破数 100</summary>
    Total_Bonus_Enemy_100,
	/// <summary>総ボーナスエネミー撃破数 500</summary>
    Total_Bonus_Enemy_500,
	/// <summary>総ボーナスエネミー撃破数 1000</summary>
    Total_Bonus_Enemy_1000,
	/// <summary>総ボーナスエネミー撃破数 10000</summary>
    Total_Bonus_Enemy_10000,
	/// <summary>総ボーナスエネミー撃破数 100000</summary>
    Total_Bonus_Enemy_100000,
	
	/// <summary>総料理実行数 1</summary>
    Total_Cooking_1,
	/// <summary>総料理実行数 5</summary>
    Total_Cooking_5,
	/// <summary>総料理実行数 10</summary>
    Total_Cooking_10,
	/// <summary>総料理実行数 25</summary>
    Total_Cooking_25,
	/// <summary>総料理実行数 50</summary>
    Total_Cooking_50,
}

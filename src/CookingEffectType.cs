using UnityEngine;

/// <summary>
/// 料理効果の種類。
/// </summary>
public enum CookingEffectType {
	/// <summary>ヘルパー1Dps上昇（％上昇）</summary>
	helper1DpsUp = 0,
	
	/// <summary>ヘルパー2Dps上昇（％上昇）</summary>
	helper2DpsUp = 1,
	
	/// <summary>ヘルパー3Dps上昇（％上昇）</summary>
	helper3DpsUp = 2,
	
	/// <summary>ヘルパー4Dps上昇（％上昇）</summary>
	helper4DpsUp = 3,
	
	/// <summary>ヘルパー5Dps上昇（％上昇）</summary>
	helper5DpsUp = 4,
	
	/// <summary>ヘルパー6Dps上昇（％上昇）</summary>
	helper6DpsUp = 5,
	
	/// <summary>ヘルパー7Dps上昇（％上昇）</summary>
	helper7DpsUp = 6,
	
	/// <summary>ヘルパー8Dps上昇（％上昇）</summary>
	helper8DpsUp = 7,
	
	/// <summary>ヘルパー9Dps上昇（％上昇）</summary>
	helper9DpsUp = 8,
	
	/// <summary>ヘルパー10Dps上昇（％上昇）</summary>
	helper10DpsUp = 9,
	
	/// <summary>タップダメージ上昇（％上昇）</summary>
	tapDamageUp = 10,
	
	/// <summary>すべてのダメージ上昇（％上昇）</summary>
	allDamageUp = 11,
	
	/// <summary>ヘルパー全体のDps上昇（％上昇）</summary>
	helperAllDpsUp = 12,
	
	/// <summary>コイン獲得量上昇（％上昇）</summary>
	getCoinVaule = 13,
	
	/// <summary>ボスコイン獲得量上昇（％上昇）</summary>
	bossCoinVaule = 14,
	
	/// <summary>レアコインエンカウント率上昇（％上昇）</summary>
	rareEnemyEncountUp = 15,
	
	/// <summary>クリティカル率上昇（％上昇）</summary>
	criticalRateUp = 16,
	
	//以下ドロップアイテムアップは別計算（合成当選率と率は意味合いが違うため）
	/// <summary>クリティカルダメージ上昇（％上昇） </summary>
	criticalDamageUp = 17,
	
	/// <summary>ドロップ率の総和</summary>
	MaterialDropUp = 18,
	
	/// <summary>料理時間上昇（％減少）</summary>
	CookingTimeDown = 19,

	/// <summary>
	/// length counts the effects above, so new effects must go before it.
	/// </summary>
	length
}

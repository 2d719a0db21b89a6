using UnityEngine;

/// <summary>
/// Warning panel kinds: treasure coin, treasure crystal, restart, and separate cooldowns for player
/// skill and cooking.
/// </summary>
public enum WaringPanelType {
	/// <summary>宝箱獲得コイン</summary>
	TreasureCoin = 0,

	/// <summary>宝箱獲得クリスタル</summary>
	TreasureCrystal,

	/// <summary>リスタートする</summary>
	Restart,

	/// <summary>クールダウン</summary>
	PlayerSkillCoolDown,

	/// <summary>クールダウン</summary>
	CookingCoolDown,
}

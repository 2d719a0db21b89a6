/*
 * Skill effect kinds in a fixed order, from tapDamageUp at 0 to reset at 7.
 */
using UnityEngine;

//CostTable:DB
public enum SkillType {
	/// <summary>タップダメージ上昇（攻撃力増加）</summary>
	tapDamageUp,

	/// <summary>すべてのダメージ上昇（攻撃力増加）</summary>
	allDamageUp,
    
	/// <summary>このヘルパーの攻撃力</summary>
	thisHelperAttackDamageUp,
    
	/// <summary>クリティカルダメージ上昇</summary>
	criticalDamageUp,
    
	/// <summary>ボスダメージ上昇</summary>
	bossDamageUp,
    
	/// <summary>ドロップ率上昇（獲得金額上昇）</summary>
	dropMoneyUp,
    
	/// <summary>クリティカル率上昇</summary>
	criticalChanceUp,

	/// <summary>全員のスキルクールダウンをリセット</summary>
	reset,

	/// <summary>
	/// Equals the number of skill kinds, eight, so it can size per-skill arrays or bound loops over
	/// them.
	/// </summary>
	length
}

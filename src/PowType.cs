using UnityEngine;

/// <summary>
/// Values go up in steps of ten, so each entry keeps a fixed block of ten numbers.
/// </summary>
public enum PowType {
    /// <summary>
    /// ヒーローの攻撃用pow数値。
    /// </summary>
    HeroAttack = 0,

    /// <summary>
    /// ヒーローのコスト用pow数値。
    /// </summary>
    HeroCost = 10,

	/// <summary>
	/// エネミーのHP用ゲッター。
	/// </summary>
	EnemyHP = 20,

	/// <summary>
	/// エネミーのコイン用ゲッター。
	/// </summary>
	EnemyDrop = 30,

    /// <summary>
    /// プレイヤースキルのコスト用ゲッター。
    /// </summary>
    SkillCost = 40,
    

    /// <summary>
    /// ヘルパーの攻撃用ゲッター。
    /// </summary>
    HelperAttack = 50,

    /// <summary>
    /// ヘルパーのコスト用ゲッター。
    /// </summary>
    HelperCost = 60,

    /// <summary>
    /// 素材獲得ボーナス
    /// </summary>
    ReplayGetMaterialBonus = 70,

    /// <summary>
    /// Length is the start of the next free block of ten, not the number of entries.
    /// </summary>
    Length = 80,
}

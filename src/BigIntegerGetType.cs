/*
 * Chooses which large-number value to fetch: hero or helper attack and cost, skill cost, enemy HP,
 * or enemy coin drop.
 */
using UnityEngine;

public enum BigIntegerGetType
{
    /// <summary>ヒーロー攻撃のみ</summary>
	HeroAttack,
    /// <summary>ヒーロー購入コスト</summary>
    HeroCost,

    /// <summary>ヘルパー攻撃のみ</summary>
    HelperAttack,
    /// <summary>ヘルパー購入コスト</summary>
    HelperCost,

    /// <summary>スキル購入コスト</summary>
    HeroSkill,

    /// <summary>エネミー</summary>
    EnemyHp,
    EnemyDropCoin,
}

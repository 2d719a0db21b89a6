/*
 * Holds one helper's data as fields only. Attack, cost, DPS and power-up values are BigInteger;
 * attack timing uses floats; skillUps keeps one float per SkillType slot.
 */
using UnityEngine;

/// <summary>
/// ヘルパーの基本的なデータを扱うScript
/// </summary>
public class PlayerHelper{

	public int id;
	
	// ヘルパーの名前
	public string name;
	public string name_en;
	
	// ヘルパーのレベル
	public int level;
	
	public System.Numerics.BigInteger LevelUpCostValue = new System.Numerics.BigInteger(0);
	public System.Numerics.BigInteger NextLevelUpCostValue = new System.Numerics.BigInteger(0);
	// レベルアップでの攻撃力の上昇値の保持
	public System.Numerics.BigInteger LevelUpAttackValue = new System.Numerics.BigInteger(0);
	public System.Numerics.BigInteger NextLevelUpAttackValue = new System.Numerics.BigInteger(0);
	
	// スキル関連のパワーの増減率
	public System.Numerics.BigInteger CookingPowerUpValue = new System.Numerics.BigInteger(100);
	/// <summary>
	/// Starts at zero, while CookingPowerUpValue above starts at 100.
	/// </summary>
	public System.Numerics.BigInteger TreasurePowerUpValue = new System.Numerics.BigInteger(0);
	
	/// <summary>
	/// Has SkillType.length entries, so it can be indexed by each SkillType value below length.
	/// </summary>
	public float[]	skillUps = new float[(int)SkillType.length];
	
    /// <summary>
    /// This field and the others without an initializer start at zero or null until set elsewhere.
    /// </summary>
    public System.Numerics.BigInteger dps;  // Dps

    public System.Numerics.BigInteger attackPoint;// 単発攻撃時
		
    public System.Numerics.BigInteger realDps;// 価格補正やリンゴ、クエストなどで変動した値
    public System.Numerics.BigInteger cookPlusDps;
    public float attackInterval;// Dps計算しやすいように保持
    public float nowTime;// 攻撃時間の管理
    public System.Numerics.BigInteger levelUpCost;// レベルアップ時に最新状態のコスト保持
    public int unlockLevel;// 次にどのレベルで発動するか
	public System.Numerics.BigInteger attackInitials;// ヘルパーの攻撃力初期値
	public System.Numerics.BigInteger costInitials;// ヘルパーの攻撃パワーアップの初期値
	/// <summary>
	/// Stays null until an array is assigned.
	/// </summary>
	public HelperSkill[] helperSkill;// ヘルパー固有のスキル
	
	public int	releaseSkillCount;

}

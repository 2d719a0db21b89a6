/*
 * Holds the player's stats as fields only, with no methods. Damage, cost and DPS values are
 * BigInteger so they can exceed the range of long, while the critical attack rate stays a float.
 */
using UnityEngine;

/// <summary>
/// プレイヤーの基本的な情報を扱うScript
/// </summary>
public class Player {

	// プレイヤーの名前
	public string name;
	
	// プレイヤーのレベル
	public int level;
	
	/// <summary>
	/// The other BigInteger fields have no initializer but still default to zero.
	/// </summary>
	public System.Numerics.BigInteger nowOneTimeTapDMG = new System.Numerics.BigInteger(0);
	public System.Numerics.BigInteger OnetapDamege;
	public System.Numerics.BigInteger LevelUpCost;
	public System.Numerics.BigInteger realAttackDamege;
	public System.Numerics.BigInteger cookPlusAttackDamege;
	public System.Numerics.BigInteger OnetapDamegePlusToDps;
	public System.Numerics.BigInteger Dps;
	
	public System.Numerics.BigInteger NextLevelUpDamege;
	public System.Numerics.BigInteger NextLevelUpCost;
	
	public System.Numerics.BigInteger attackInitials;
	public System.Numerics.BigInteger costInitials;
	
	public int	UnlockSkillCount;
	
	public float	criticalAttackRate;
	public System.Numerics.BigInteger	criticalDamegeRate;
	
	/// <summary>
	/// Left null until assigned elsewhere.
	/// </summary>
	public PlayerSkill[]	playerSkills;

}

/*
 * Holds one player skill's data as fields only, with no behaviour.
 */
using UnityEngine;

/// <summary>
/// プレイヤーのスキルパラメータを保持,レベルによって解放
/// </summary>

public class PlayerSkill {

	public int id;
	
	public string	name ;
		
	public string	name_en;
	
	public int		level ;
		
	public System.Numerics.BigInteger	value ;
    public System.Numerics.BigInteger	levelUpMoneyValue ;
	public System.Numerics.BigInteger	levelUpMoneyValueInitials;
    public System.Numerics.BigInteger	NextlevelUpMoneyValue ;
    public int	playerLevelUnlock;
    public int	revivalTime;
    public int	revivalTimeMax;
    public int	effectiveTime;
    /// <summary>
    /// This is the only field with a non-default starting value; every other number starts at zero
    /// and unlocked at false.
    /// </summary>
    public int	effectiveTimeMax = 30;
    public bool	unlocked;
	
}

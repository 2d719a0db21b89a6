/*
 * Sound effect kinds: the tap attack is 0 and the level-up is 1.
 */
using UnityEngine;

public enum SEType{
	/// <summary>タップの音</summary>
	tapAttack = 0,
	/// <summary>レベルアップの音</summary>
	levelUp,
}

/*
 * Which cooldown is selected: the player skill or cooking.
 */
using UnityEngine;

public enum NowSelectCoolDownType {
	PlayerSkill, Cooking,
}

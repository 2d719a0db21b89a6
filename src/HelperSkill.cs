/*
 * One helper skill's bilingual names and descriptions, unlock level, type and value.
 */
using UnityEngine;

public class HelperSkill
{
	public string name;
	public string name_en;
	public string skillDescription;
	public string skillDescription_en;
	public int unlockHelperLevel;
	public SkillType skillType;
	public float value;
}

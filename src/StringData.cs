/*
 * Computes growth values (hero and helper attack and cost, hero skills, enemy HP and coin drop).
 * For the requested type it picks a growth constant and an initial value and hands them, with the
 * level, to MyGameManager.PowCalculation. Serialized Inspector values replace these defaults.
 */
using UnityEngine;
using System.Numerics;

/// <summary>
/// レベルやステージごとの値。PowCalculationの桁で成長率を持つ(10700で1レベル7%)
/// </summary>
public class StringData : MonoBehaviour {

	[SerializeField]
	private MyGameManager gameManager;

	[Header("成長率")]
	[SerializeField]
	private int heroAttackConstant = 11000;
	[SerializeField]
	private int heroCostConstant = 11500;
	[SerializeField]
	private int helperAttackConstant = 11000;
	[SerializeField]
	private int helperCostConstant = 11500;
	[SerializeField]
	private int heroSkillConstant = 13000;
	[SerializeField]
	private int enemyHpConstant = 11500;
	[SerializeField]
	private int enemyDropCoinConstant = 11000;

	[Header("初期値")]
	[SerializeField]
	private int heroAttackInitials = 2;
	[SerializeField]
	private int heroCostInitials = 5;
	[SerializeField]
	private int[] helperAttackInitials = new int[]{5, 20, 80, 300, 1000, 4000, 15000, 60000, 250000, 1000000};
	[SerializeField]
	private int[] helperCostInitials = new int[]{10, 40, 150, 600, 2500, 10000, 40000, 160000, 650000, 2600000};
	[SerializeField]
	private int[] heroSkillInitials = new int[]{100, 200, 400, 800, 1600, 3200, 1000};
	[SerializeField]
	private int enemyHpInitials = 28;
	[SerializeField]
	private int enemyDropCoinInitials = 1;

	public BigInteger BigIntegerDataGet(int level, BigIntegerGetType type, int id){
		// A negative id, such as the -1 that the enemy lookups pass, becomes 0, which also selects
		// the first entry of the per-id arrays.
		int offset = id < 0 ? 0 : id;
		switch (type) {
		case BigIntegerGetType.HeroAttack:
			// Every case passes offset and true along; only the PowType, the constant and the
			// initial value differ.
			return gameManager.PowCalculation(PowType.HeroAttack, offset, heroAttackConstant, level, new BigInteger(heroAttackInitials), true);
		case BigIntegerGetType.HeroCost:
			return gameManager.PowCalculation(PowType.HeroCost, offset, heroCostConstant, level, new BigInteger(heroCostInitials), true);
		case BigIntegerGetType.HelperAttack:
			// Here and for skills, offset indexes an initials array: 0 to 9 for helpers and 0 to 6
			// for skills with the default arrays. A larger id throws IndexOutOfRangeException.
			return gameManager.PowCalculation(PowType.HelperAttack, offset, helperAttackConstant, level, new BigInteger(helperAttackInitials[offset]), true);
		case BigIntegerGetType.HelperCost:
			return gameManager.PowCalculation(PowType.HelperCost, offset, helperCostConstant, level, new BigInteger(helperCostInitials[offset]), true);
		case BigIntegerGetType.HeroSkill:
			return gameManager.PowCalculation(PowType.SkillCost, offset, heroSkillConstant, level, new BigInteger(heroSkillInitials[offset]), true);
		case BigIntegerGetType.EnemyHp:
			return gameManager.PowCalculation(PowType.EnemyHP, offset, enemyHpConstant, level, new BigInteger(enemyHpInitials), true);
		// EnemyDropCoin, and any type not listed above, uses the drop-coin constant and initial
		// value.
		default:
			return gameManager.PowCalculation(PowType.EnemyDrop, offset, enemyDropCoinConstant, level, new BigInteger(enemyDropCoinInitials), true);
		}
	}
}

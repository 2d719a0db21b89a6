/*
 * Sets up each enemy's HP, applies hits, refreshes the HP label and gauge, and runs the boss
 * countdown. NewEnemySet has to come first: Attack and BossLimitDown return early while no enemy
 * is set. A kill or a time-out is reported to MyGameManager once, and then blocked until the next
 * NewEnemySet.
 */
using UnityEngine;
using System.Numerics;

/// <summary>
/// 今の敵のHPと撃破、ダメージ表示、ボスの制限時間
/// </summary>
public class BattleManager : MonoBehaviour {

	[SerializeField]
	private MyGameManager gameManager;
	[SerializeField]
	private StringData stringDataScript;
	[SerializeField]
	private Transform playerSprite;
	[SerializeField]
	private Animator playerAnimator;
	[SerializeField]
	private Transform enemySprite;
	[SerializeField]
	private UILabel enemyHPLabel;
	[SerializeField]
	private UISprite enemyHPGauge;
	[SerializeField]
	private UILabel bossTimeLabel;
	[SerializeField]
	private Color damageTextColor = Color.white;
	[SerializeField]
	private Vector3 damageTextMove = new Vector3(0f, 0.5f, 0f);
	[SerializeField]
	private float damageTextTime = 0.8f;

	// ステージの敵HPの基準とドロップコイン(1ステージ目はHP28、コイン1)
	public BigInteger setEnemyHP = new BigInteger(28);
	public BigInteger setEnemyDropMoney = new BigInteger(1);
	public bool enemyDeathEffecting;
	public bool notPlayerAttackMotion;

	private Enemy enemy;
	private bool bossTimeOver;
	private Vector3 enemyCenterPosi;

	void Awake () {
		// Kept so that EnemyGraficCenterSet can put the sprite back at its starting place.
		enemyCenterPosi = enemySprite.localPosition;
	}

	/// <summary>
	/// 敵を出す。HPは基準HP×敵のHP(%)×強さ(ボスはステージの強さ%)
	/// </summary>
	public void NewEnemySet(Enemy enemy, BigInteger strength, bool boss){
		this.enemy = enemy;
		// Integer division truncates. For example, base 28 and hpInitials 150 give 42. A normal
		// enemy with strength 3 then gets 42*3 = 126, while a boss with strength 250 gets
		// 42*250/100 = 105, so strength is a percentage only for bosses.
		BigInteger hp = setEnemyHP * enemy.hpInitials / new BigInteger(100);
		hp = boss ? hp * strength / new BigInteger(100) : hp * strength;
		// Truncation can reach zero, so HP is raised to at least 1, which also keeps hpMax
		// non-zero for the gauge division.
		if (hp < BigInteger.One) {
			hp = BigInteger.One;
		}
		enemy.hpMax = hp;
		enemy.hp = hp;
		if (boss) {
			enemy.nowBossTime = enemy.bossTime;
		}
		bossTimeOver = false;
		bossTimeLabel.enabled = boss;
		enemyDeathEffecting = false;
		HPDisplay();
	}

	public void Attack(BigInteger damage, float textScale, bool damageTextCreate){
		if (enemy == null || enemyDeathEffecting) {
			return;
		}
		enemy.hp -= damage;
		if (enemy.hp < BigInteger.Zero) {
			enemy.hp = BigInteger.Zero;
		}
		HPDisplay();
		if (damageTextCreate) {
			gameManager.DamageTextCreate(new object[]{damageTextTime, Vector3.zero, damageTextMove, gameManager.ChengeDigitM(damage), damageTextColor, textScale, ReturnEnemyPosi()});
		}
		if (enemy.hp <= BigInteger.Zero) {
			// Set before the death calls, so any hit that arrives during them returns early and
			// the kill is counted once.
			enemyDeathEffecting = true;
			gameManager.EnemyDeadEffectCreate();
			gameManager.EnemyDead(enemy);
		}
	}

	void HPDisplay(){
		enemyHPLabel.text = gameManager.ChengeDigitM(enemy.hp) + "/" + gameManager.ChengeDigitM(enemy.hpMax);
		// hpMax is at least 1 after NewEnemySet, so the fill stays within 0 to 1.
		enemyHPGauge.fillAmount = (float)((double)enemy.hp / (double)enemy.hpMax);
	}

	/// <summary>
	/// ボス戦の毎フレーム: 制限時間を減らし、0でタイムアウト
	/// </summary>
	public void BossLimitDown(){
		if (enemy == null || bossTimeOver) {
			return;
		}
		enemy.nowBossTime -= Time.deltaTime;
		// The label stops at 0.0, although the stored time may go below zero.
		bossTimeLabel.text = System.Math.Max(0f, enemy.nowBossTime).ToString("0.0");
		if (enemy.nowBossTime <= 0f) {
			bossTimeOver = true;
			gameManager.BossTimeOut(false);
		}
	}

	public BigInteger EnemyHPDecide(){
		return stringDataScript.BigIntegerDataGet(gameManager.nowStageNum + 1, BigIntegerGetType.EnemyHp, -1);
	}

	public BigInteger EnemyDropMoneyDecide(){
		return stringDataScript.BigIntegerDataGet(gameManager.nowStageNum + 1, BigIntegerGetType.EnemyDropCoin, -1);
	}

	public void PlayerAttackMotionPlay(){
		if (notPlayerAttackMotion) {
			return;
		}
		playerAnimator.Play(Animator.StringToHash("Base Layer.Attack"));
	}

	public Vector3 ReturnPlayerSpritePosi(){
		return playerSprite.position;
	}

	public Transform ReturnPlayerSPriteTrans(){
		return playerSprite;
	}

	public Vector3 ReturnEnemyPosi(){
		return enemySprite.position;
	}

	public void EnemyGraficCenterSet(){
		enemySprite.localPosition = enemyCenterPosi;
	}
}

/*
 * Drives a Game fixture through taps, waits and kills, then checks the battle state, coin money,
 * boss flow and server posts that follow. Each test builds its own Game in a using block so it is
 * disposed at the end. Some tests pass an SQL statement so the game starts from a set stage
 * progress count. Game.Field reads fields by name, and a Server.Mark taken before an action limits
 * which posts Server.Received returns.
 */
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

/// <summary>Tapping, coins and the boss.</summary>
public class BattleTests
{
	[Fact]
	public void TapLowersTheEnemysHpByTheTapDamage()
	{
		using var game = new Game();
		var enemy = Game.Field<Enemy>(Game.Find<BattleManager>(), "enemy");
		var before = enemy.hp;
		game.Tap("Untagged/TapAttackErea");
		// One tap takes exactly 10 from hp, and index 3 of achieveVaule reads one after this
		// single tap.
		Assert.Equal(before - new BigInteger(10), enemy.hp);
		Assert.Equal(BigInteger.One, game.Manager.achieveVaule[3]);
	}

	[Fact]
	public void AKillCountsProgressDropsACoinAndBringsAFreshEnemy()
	{
		using var game = new Game();
		var battle = Game.Find<BattleManager>();
		var first = Game.Field<Enemy>(battle, "enemy");
		// One kill: the enemy is replaced by one with another id at full hp, one coin clone is
		// left behind, and index 0 of achieveVaule reads one.
		game.KillUntil("1/10");
		var next = Game.Field<Enemy>(battle, "enemy");
		Assert.NotEqual(first.id, next.id);
		Assert.Equal(next.hpMax, next.hp);
		Assert.Equal(1, Game.Count("coin(Clone)"));
		Assert.Equal(BigInteger.One, game.Manager.achieveVaule[0]);
	}

	[Fact]
	public void ALandedCoinTappedRaisesTheMoneyByItsValue()
	{
		using var game = new Game();
		game.KillUntil("1/10");
		game.Wait(1.5f);
		// The coin gets 1.5 s to land before it is tapped.
		game.Tap("coin/coin(Clone)");
		// Money is still zero right after the tap and reaches one only after the further 0.6 s, so
		// the value arrives after a delay rather than on the tap.
		Assert.Equal(BigInteger.Zero, game.Money);
		game.Wait(0.6f);
		Assert.Equal(BigInteger.One, game.Money);
		Assert.Equal("1", Game.Text("MoneyLabel"));
		Assert.Equal(0, Game.Count("coin(Clone)"));
	}

	[Fact]
	public void AnUntappedCoinCollectsItselfOnce()
	{
		using var game = new Game();
		game.KillUntil("1/10");
		// Left alone for 8 s, the coin still pays exactly one, not twice.
		game.Wait(8);
		Assert.Equal(BigInteger.One, game.Money);
	}

	[Fact]
	public void TheBossComesAfterTheKillCountAndBeatingItMovesToTheNextStage()
	{
		// A count of 9 means one more kill reaches 10/10 and brings the boss.
		using var game = new Game("UPDATE mst_game SET stage_progress_count=9");
		int mark = Server.Mark;
		game.KillUntil("10/10");
		Assert.Equal("RETREAT", Game.Text("TryBossButtonLabel"));
		Assert.True(Game.Count("bossLetter(Clone)") > 0);
		var boss = Game.Field<Enemy>(Game.Find<BattleManager>(), "enemy");
		Assert.Equal(new BigInteger(140), boss.hpMax);
		Assert.Equal(30f, boss.nowBossTime, 0);
		// At 10 per tap and hpMax 140, fourteen taps kill the boss. The loop stops once the stage
		// changes, and the cap of 30 makes a boss that never dies fail the assertion below rather
		// than loop forever.
		for (int i = 0; i < 30 && game.Manager.nowStageNum == 0; i++) game.Tap("Untagged/TapAttackErea");
		Assert.Equal(1, game.Manager.nowStageNum);
		Assert.Equal("2", Game.Text("StageLabel1"));
		Assert.Equal("0/10", Game.Text("StageProgressLabel"));
		Assert.False(Game.Active("TryBossButton"));
		Assert.Equal(1, Game.Count("material(Clone)"));
		Assert.Equal(new BigInteger(30), Game.Find<BattleManager>().setEnemyHP);
		// The short wait lets the post arrive. Only posts after mark count, and exactly one must
		// carry the new stage value 2.
		game.Wait(0.2f);
		Assert.Equal("2", Server.Received("user/updateInt02", mark).Single().form["int02"]);
	}

	[Fact]
	public void RunningOutOfBossTimeShowsTheFailureAndRetreatShowsNone()
	{
		// Starting at 10 shows the BOSS button without any kill.
		using var game = new Game("UPDATE mst_game SET stage_progress_count=10");
		Assert.Equal("BOSS", Game.Text("TryBossButtonLabel"));
		game.Tap("bossButton/TryBossButton");
		Assert.Equal("RETREAT", Game.Text("TryBossButtonLabel"));
		// 31 s runs past the boss's 30 s time.
		game.Wait(31);
		Assert.Equal("BOSS", Game.Text("TryBossButtonLabel"));
		Assert.Contains("ボス", Game.Text("FailureMessageLabel"));
		Assert.Equal(0, game.Manager.nowStageNum);

		// After 3 s the failure panel has closed. Two taps then start and retreat the boss, and a
		// retreat opens no panel and leaves bossBattleFlag false.
		game.Wait(3);
		Assert.False(game.PanelOpen("FailureMessagePanel"));
		game.Tap("bossButton/TryBossButton");
		game.Tap("bossButton/TryBossButton");
		Assert.Equal("BOSS", Game.Text("TryBossButtonLabel"));
		Assert.False(game.PanelOpen("FailureMessagePanel"));
		Assert.False(Game.Field<bool>(game.Manager, "bossBattleFlag"));
	}
}

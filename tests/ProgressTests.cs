/*
 * Drives the player, skill and helper buttons of a running game and checks money, damage,
 * cooldowns and the server reports they produce. Each Game is built from SQL applied to its
 * starting data and disposed by the using. Server.Mark is taken before an action, so
 * Server.Received returns only the requests sent after it. Waits step the game clock so timed
 * effects and delayed reports can finish.
 */
using System.Linq;
using System.Numerics;
using Xunit;

/// <summary>The player, skills and helpers.</summary>
public class ProgressTests
{
	/// <summary>
	/// Reproduces the state after one player level-up: level 2, tap damage 12 and cost 15. The next
	/// test reaches the same values by tapping.
	/// </summary>
	const string Level2 = "UPDATE mst_player SET level=2, one_tap_damege='12', level_up_cost='15';";

	[Fact]
	public void PlayerLevelUpPaysTheCostRaisesTapDamageAndUnlocksTheFirstSkill()
	{
		using var game = new Game("UPDATE mst_game SET money='100'");
		int mark = Server.Mark;
		game.Tap("statusUp/PlayerLevelUpButton");
		Assert.Equal(2, game.Player.level);
		// The level-up costs 15, so 100 becomes 85.
		Assert.Equal(new BigInteger(85), game.Money);
		Assert.Equal(new BigInteger(12), game.Player.OnetapDamege);
		Assert.Equal(new BigInteger(12), game.Player.realAttackDamege);
		Assert.True(game.Player.playerSkills[0].unlocked);
		Assert.False(game.Player.playerSkills[1].unlocked);
		Assert.Equal("Lv.2", Game.Text("Level"));
		// Waits past 10 s so the int04 report carrying the tap damage of 12 has been sent.
		game.Wait(10.2f);
		Assert.Equal("12", Server.Received("user/updateInt04", mark).Single().form["int04"]);
	}

	[Fact]
	public void PlayerLevelUpWithTooLittleMoneyChangesNothing()
	{
		// One short of the 15 the level-up costs, so nothing is spent.
		using var game = new Game("UPDATE mst_game SET money='14'");
		game.Tap("statusUp/PlayerLevelUpButton");
		Assert.Equal(1, game.Player.level);
		Assert.Equal(new BigInteger(14), game.Money);
	}

	[Fact]
	public void AnUnlockedSkillLevelsUpAndALockedOneDoesNot()
	{
		using var game = new Game(Level2 + "UPDATE mst_game SET money='1000'");
		game.Tap("statusUp/0");
		// Skill 1 is still locked at level 2, so this tap charges nothing; only skill 0's cost of
		// 50 leaves 950.
		game.Tap("statusUp/1");
		var skills = game.Player.playerSkills;
		Assert.Equal(1, skills[0].level);
		Assert.Equal(0, skills[1].level);
		Assert.Equal(new BigInteger(950), game.Money);
		// The cost of the next level adds 130 to the 50 just paid.
		Assert.Equal(new BigInteger(50 + 130), skills[0].NextlevelUpMoneyValue);
		Assert.Equal(Game.Find<SkillManager>().PlayerSkillLevelUpValueDecide(0, 1), skills[0].value);
		Assert.True(Game.Active("0"));
	}

	[Fact]
	public void TheRestartSkillOpensTheConfirmationInsteadOfLevellingUp()
	{
		// Level 15 unlocks skill 6; its tap only opens the confirmation named "restart", and it
		// neither levels up nor spends money.
		using var game = new Game("UPDATE mst_player SET level=15; UPDATE mst_game SET money='100000'");
		game.Tap("statusUp/6");
		Assert.True(game.PanelOpen("confirmationPanel"));
		Assert.Equal("restart", Game.Field<UILabel>(game.Manager, "confirmationMessageLabel").gameObject.name);
		Assert.Equal(0, game.Player.playerSkills[6].level);
		Assert.Equal(new BigInteger(100000), game.Money);
	}

	[Fact]
	public void ASkillRunsForItsTimeThenCoolsDown()
	{
		// Skill 0 raises tap damage from 12 to 18 while it runs.
		using var game = new Game(Level2 + "UPDATE mst_player SET level=8; UPDATE mst_player_skill SET level=1 WHERE id IN (0, 3); UPDATE mst_game SET set_enemy_drop_money='1000';");
		game.Tap("skill/0");
		Assert.Equal(new BigInteger(18), game.Player.realAttackDamege);
		game.Wait(31);
		Assert.Equal(new BigInteger(12), game.Player.realAttackDamege);
		var skill = game.Player.playerSkills[0];
		Assert.Equal(0, skill.effectiveTime);
		// The cooldown is read a moment after it starts, so a range allows for the frames already
		// stepped.
		Assert.InRange(skill.revivalTime, 297, 300);

		// Skill 3 raises the money a kill drops while it runs.
		game.KillUntil("1/10");
		// Each wait lets dropped coins land before the money is read.
		game.Wait(8);
		var plain = game.Money;
		game.Tap("skill/3");
		game.KillUntil("2/10");
		game.Wait(8);
		// The money gained during skill 3 must be more than everything held before it.
		Assert.True(game.Money - plain > plain, (game.Money - plain) + " after " + plain);
	}

	[Fact]
	public void TheStrikeSkillsHitTheEnemyByTheirOwnRules()
	{
		// Enemy HP is set to 1000 so each strike's loss can be computed from the HP before it.
		using var game = new Game("UPDATE mst_player SET level=12; UPDATE mst_player_skill SET level=1 WHERE id IN (1, 4, 5); UPDATE mst_game SET set_enemy_hp='1000'");
		var battle = Game.Find<BattleManager>();
		var enemy = Game.Field<Enemy>(battle, "enemy");
		var hp = enemy.hp;
		game.Tap("skill/4");
		game.Wait(0.7f);
		// Skill 4 removes 10% of the current HP: hp - hp × 10 / 100.
		Assert.Equal(hp - hp * new BigInteger(10) / new BigInteger(100), enemy.hp);

		hp = enemy.hp;
		game.Tap("skill/5");
		game.Tap("Untagged/TapAttackErea");
		// One tap while skill 5 runs takes 4 × 10 = 40 HP.
		Assert.Equal(hp - new BigInteger(4 * 10), enemy.hp);
		game.Wait(31);
		Assert.Equal(BigInteger.One, game.Manager.tapCyecleCount);

		hp = enemy.hp;
		game.Tap("skill/1");
		Assert.True(battle.notPlayerAttackMotion);
		game.Wait(1.5f);
		Assert.False(battle.notPlayerAttackMotion);
		// Skill 1 stops the player's attack motion for about 1.5 s and must deal at least 140 × 10
		// × 50 / 100 = 700.
		Assert.True(hp - enemy.hp >= new BigInteger(140 * 10 * 50 / 100));
	}

	[Fact]
	public void CrystalsEndACooldownAndTooFewShowTheBalance()
	{
		// A cooldown of 250 s costs 2 crystals, and the player holds only 1.
		using var game = new Game(Level2 + "UPDATE mst_player_skill SET level=1, revival_time=250 WHERE id=0; UPDATE mst_game SET crystal='1';");
		game.Tap("skill/0");
		Assert.True(game.PanelOpen("BuyMasseagePanel"));
		Assert.Equal("2", Game.Text("BuyCrystalLabel"));
		game.Tap("crystal/useCrystal");
		Assert.True(game.PanelOpen("crystalPanel"));
		Assert.Equal("1", Game.Text("CrystalLabel"));
		// Too few crystals open the crystal panel showing the balance and leave the cooldown
		// running: 250 minus the time already stepped.
		Assert.InRange(game.Player.playerSkills[0].revivalTime, 247, 249);

		game.Manager.crystal = new BigInteger(5);
		int mark = Server.Mark;
		game.Tap("crystal/useCrystal");
		// With 5 crystals the 2-crystal price leaves 3, and the cooldown ends at once.
		Assert.Equal(new BigInteger(3), game.Manager.crystal);
		Assert.True(game.Player.playerSkills[0].revivalTime <= 0);
		game.Wait(0.2f);
		Assert.Equal("3", Server.Received("user/updateInt01", mark).Single().form["int01"]);
		var history = Server.Received("history/insertCommonHistory", mark).Single().form;
		// The history record has type 2 and holds the balance before (5) and after (3).
		Assert.Equal(new[] { "2", "5", "3" }, new[] { history["type"], history["int02"], history["int03"] });
	}

	[Fact]
	public void AnUnlockedHelperAttacksOnItsOwnAndItsDpsIsReported()
	{
		using var game = new Game("UPDATE mst_game SET money='100'");
		int mark = Server.Mark;
		game.Session.Menu(1);
		game.Tap("helperUp/0");
		Assert.Equal(1, Game.Field<PlayerHelper[]>(game.Manager, "playerHelper")[0].level);
		// Helper 0 costs 10, so 100 becomes 90.
		Assert.Equal(new BigInteger(90), game.Money);
		var enemy = Game.Field<Enemy>(Game.Find<BattleManager>(), "enemy");
		game.Wait(1.6f);
		// After 1.6 s the helper has attacked on its own for 5 damage.
		Assert.Equal(enemy.hpMax - new BigInteger(5), enemy.hp);
		Assert.Equal("5", Game.Text("HelperDpsLabel"));
		game.Wait(10);
		// After about 10 s the helper DPS of 5 is reported as int06, and one history record of
		// type 1 marks the helper's level-up.
		Assert.Equal("5", Server.Received("user/updateInt06", mark).Last().form["int06"]);
		Assert.Single(Server.Received("history/insertCommonHistory", mark), r => r.form["type"] == "1");
	}
}

/*
 * Plays reward flows end to end: boss materials feeding cooking, achievements paying crystals, the
 * treasure and its seeded outcomes, trading crystals for coins, and a failed store purchase. Each
 * test builds a Game from SQL, drives it with taps, menu changes and waits, and reads state
 * through the managers' fields. The treasure tests share TappedTreasure, which fixes the random
 * seed so each test reaches one chosen outcome.
 */
using System.Linq;
using System.Numerics;
using Cross;
using UnityEngine;
using Xunit;

/// <summary>Materials and cooking, achievements, the treasure, crystals.</summary>
public class RewardTests
{
	[Fact]
	public void ABossMaterialIsCollectedAndCookingRunsItsTime()
	{
		// Stage progress at 10 enables the boss button; materials 1 and 2 start at one each, so
		// the boss drop supplies material 0.
		using var game = new Game("UPDATE mst_game SET stage_progress_count=10; UPDATE mst_material SET have_num=1 WHERE id IN (1, 2);");
		game.Tap("bossButton/TryBossButton");
		// Taps until the stage number leaves 0, with at most 30 taps.
		for (int i = 0; i < 30 && game.Manager.nowStageNum == 0; i++) game.Tap("Untagged/TapAttackErea");
		game.Wait(7);
		var cooking = Game.Find<CookingManager>();
		Assert.Equal(1, cooking.haveSozaiNum[0]);
		game.Session.Menu(2);
		game.Tap("cooking/0");
		Assert.Equal(60, cooking.cooks[0].cookingTime);
		// Dish 0 takes one each of materials 0 to 2, runs for 60 s and counts toward achievement
		// 7.
		Assert.Equal(new[] { 0, 0, 0 }, cooking.haveSozaiNum.Take(3));
		Assert.Equal(BigInteger.One, game.Manager.achieveVaule[7]);

		// Tapping a dish that is cooking offers to finish it, here for 1 crystal.
		game.Tap("cooking/0");
		Assert.True(game.PanelOpen("BuyMasseagePanel"));
		Assert.Equal("1", Game.Text("BuyCrystalLabel"));

		game.Wait(61);
		Assert.Equal(1, cooking.cooks[0].level);
		Assert.Equal(0, cooking.cooks[0].cookingTime);
		// Once dish 0 is done, helper 0's cooking boost reads 110.
		Assert.Equal(new BigInteger(110), Game.Field<PlayerHelper[]>(game.Manager, "playerHelper")[0].CookingPowerUpValue);
	}

	[Fact]
	public void CrystalsFinishACookingDish()
	{
		using var game = new Game("UPDATE mst_cooking SET wait_time=600 WHERE id=4; UPDATE mst_game SET crystal='10'");
		game.Session.Menu(2);
		game.Tap("cooking/4");
		// Finishing this dish costs 5 crystals, so 10 becomes 5.
		Assert.Equal("5", Game.Text("BuyCrystalLabel"));
		game.Tap("crystal/useCrystal");
		var cooking = Game.Find<CookingManager>();
		Assert.Equal(1, cooking.cooks[4].level);
		Assert.Equal(0, cooking.cooks[4].cookingTime);
		Assert.Equal(new BigInteger(5), game.Manager.crystal);
	}

	[Fact]
	public void CookingWithoutEnoughMaterialsDoesNotStart()
	{
		// Dish 0 also needs material 2, which is absent, so nothing is taken and no finish offer
		// appears.
		using var game = new Game("UPDATE mst_material SET have_num=1 WHERE id IN (0, 1);");
		game.Session.Menu(2);
		game.Tap("cooking/0");
		var cooking = Game.Find<CookingManager>();
		Assert.Equal(0, cooking.cooks[0].cookingTime);
		Assert.Equal(1, cooking.haveSozaiNum[0]);
		Assert.False(game.PanelOpen("BuyMasseagePanel"));
	}

	[Fact]
	public void AReachedAchievementGivesCrystalsAndReportsTheGoalJustReached()
	{
		using var game = new Game("UPDATE mst_game SET total_enemy_kill='100', crystal='0'");
		int mark = Server.Mark;
		game.Session.Menu(4);
		game.Tap("achieve/0");
		// A second tap on the same achievement must pay nothing more; the balance stays at 5 and
		// the level at 1.
		game.Tap("achieve/0");
		Assert.Equal(new BigInteger(5), game.Manager.crystal);
		Assert.Equal(1, Game.Find<AchieveManager>().AchieveLevel[0]);
		game.Wait(0.2f);
		var history = Server.Received("history/insertCommonHistory", mark).Where(r => r.form["type"] == "3").ToArray();
		// The type 3 history record names the goal just reached by its enum value.
		Assert.Equal(((int)AchievementType.Total_Enemy_Kill_100).ToString(), Assert.Single(history).form["int01"]);
	}

	/// <summary>
	/// Stage index 10 is stage 11, and helper 0 is levelled so the game has a helper.
	/// </summary>
	const string Stage11 = "UPDATE mst_game SET now_stage_num=10; UPDATE mst_helper SET level=1 WHERE id=0";

	/// <summary>From stage 11 on, a treasure may walk in every 80 s; the seed fixes which lottery branch it draws.</summary>
	static Game TappedTreasure(int seed)
	{
		var game = new Game(Stage11, seed);
		// After 80 s a treasure can appear; the extra second lets it walk in before it is tapped.
		game.Wait(80);
		game.Wait(1);
		game.Tap("treasure/treasure(Clone)");
		game.Wait(1);
		return game;
	}

	[Fact]
	public void ATappedTreasureOffersAnAdForCrystalsAndYesGivesThem()
	{
		using var game = TappedTreasure(2);
		Assert.True(game.PanelOpen("confirmationPanel"));
		Assert.Contains("5クリスタル", Game.Field<UILabel>(game.Manager, "confirmationMessageLabel").text);
		var crystal = game.Manager.crystal;
		game.Tap("confirmation/yes");
		Assert.Equal(crystal + new BigInteger(5), game.Manager.crystal);
		// The watched ad also counts toward achievement 6.
		Assert.Equal(BigInteger.One, game.Manager.achieveVaule[6]);
	}

	[Fact]
	public void TheCoinAdGivesTenCoinsWorthFiftyDrops()
	{
		using var game = TappedTreasure(3);
		game.Tap("confirmation/yes");
		var coins = EngineHost.Objects.Where(g => g.name == "coin(Clone)").Select(g => Game.Field<BigInteger>(g.GetComponent<CoinObject>(), "value")).ToArray();
		// The coin ad scatters ten coins, each worth 5.
		Assert.Equal(10, coins.Count(v => v == new BigInteger(5)));
	}

	[Fact]
	public void TheHelperPowerUpLastsFifteenSeconds()
	{
		using var game = TappedTreasure(9);
		var helper = Game.Field<PlayerHelper[]>(game.Manager, "playerHelper")[0];
		game.Wait(2.5f);
		// The helper boost is 1 shortly after the tap and drops to 0 after another 15 s.
		Assert.Equal(BigInteger.One, helper.TreasurePowerUpValue);
		game.Wait(15);
		Assert.Equal(BigInteger.Zero, helper.TreasurePowerUpValue);
	}

	[Fact]
	public void NoTreasureBeforeStageEleven()
	{
		using var game = new Game(null, 1);
		// 170 s covers two 80 s periods, and still no treasure appears before stage 11.
		game.Wait(170);
		Assert.Equal(0, Game.Count("treasure(Clone)"));
	}

	[Fact]
	public void AHundredCrystalsStartTenPaidTreasures()
	{
		using var game = new Game("UPDATE mst_game SET crystal='100'");
		game.Session.Menu(3);
		game.Tap("crystal/crystalToCoin");
		// All 100 crystals are spent.
		Assert.Equal(BigInteger.Zero, game.Manager.crystal);
		game.Wait(15);
		// After 15 s the paid treasures have paid out 10 × 10 × 50 = 5000, and none are left on
		// screen.
		Assert.Equal(new BigInteger(10 * 10 * 50), game.Money);
		Assert.Equal(0, Game.Count("treasure(Clone)"));
	}

	[Fact]
	public void TooFewCrystalsForCoinsShowTheBalance()
	{
		using var game = new Game("UPDATE mst_game SET crystal='99'");
		game.Session.Menu(3);
		game.Tap("crystal/crystalToCoin");
		game.Wait(3);
		// 99 is one short of the 100 needed, so nothing is spent and no treasure starts.
		Assert.Equal(new BigInteger(99), game.Manager.crystal);
		Assert.Equal(0, Game.Count("treasure(Clone)"));
	}

	[Fact]
	public void BuyingCrystalsFromTheUnpaidStoreShowsTheFailure()
	{
		using var game = new Game("UPDATE mst_game SET crystal='7'");
		game.Session.Menu(3);
		game.Tap("crystal/diamond1");
		game.Wait(0.5f);
		// The purchase button shows only its failure marker, and the crystal count is unchanged.
		var button = Session.Find("diamond1").transform;
		Assert.True(button.Find("failure").gameObject.activeSelf);
		Assert.False(button.Find("inProgress").gameObject.activeSelf);
		Assert.False(button.Find("success").gameObject.activeSelf);
		Assert.Equal(new BigInteger(7), game.Manager.crystal);
	}
}

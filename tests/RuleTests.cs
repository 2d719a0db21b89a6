/*
 * Calls the loaded game's own rule methods directly to pin down number formatting, power curves,
 * time and crystal pricing, cooking cost, helper and tap damage, skill values, idle coins and
 * achievement claims. Each test gets a new Game from the field initializer, and Dispose closes it
 * afterwards. Non-public methods are reached through Call, so the tests follow the real classes
 * without copying their formulas.
 */
using System;
using System.Linq;
using System.Numerics;
using System.Reflection;
using Xunit;

/// <summary>The rules the game rests on, through the loaded game's own classes.</summary>
public class RuleTests : IDisposable
{
	readonly Game game = new Game();
	MyGameManager Manager => game.Manager;

	public void Dispose() => game.Dispose();

	/// <summary>
	/// Picks the single instance method, public or not, whose name and parameter count match and
	/// whose parameter types accept each argument (a null matches any type), then invokes it. Two
	/// matching overloads would make Single throw.
	/// </summary>
	static object Call(object target, string name, params object[] args) =>
		target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Single(m => m.Name == name && m.GetParameters().Length == args.Length && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(x => x))
			.Invoke(target, args);

	[Theory]
	[InlineData("999", "999", NumberUnit.None, 999)]
	[InlineData("1000", "1.00k", NumberUnit.k, 1)]
	[InlineData("12345", "12.34k", NumberUnit.k, 12)]
	[InlineData("1234567", "1.23m", NumberUnit.m, 1)]
	[InlineData("1234567890", "1.23m1", NumberUnit.m1, 1)]
	[InlineData("1234567890123", "1.23m2", NumberUnit.m2, 1)]
	public void LargeNumbersShowAsGroupsWithAUnit(string value, string shown, NumberUnit unit, int integer)
	{
		var number = BigInteger.Parse(value);
		Assert.Equal(shown, Manager.ChengeDigitM(number));
		Assert.Equal(unit, Call(Manager, "BigIntegerToNumberUnit", number));
		Assert.Equal(integer, Call(Manager, "BigIntegerToIntInteger", number));
	}

	[Fact]
	public void PowCalculationCutsFourDigitsALevelAndItsCacheGivesTheSameValueAgain()
	{
		var hundred = new BigInteger(100);
		// At level 1 the base value 100 comes back unchanged, while level 3 gives 110.
		Assert.Equal(hundred, Manager.PowCalculation(PowType.ReplayGetMaterialBonus, 1, 10700, 1, hundred, true));
		Assert.Equal(new BigInteger(110), Manager.PowCalculation(PowType.ReplayGetMaterialBonus, 1, 10700, 3, hundred, true));
		// The same call again, with the cache flag on, must give the same 110.
		Assert.Equal(new BigInteger(110), Manager.PowCalculation(PowType.ReplayGetMaterialBonus, 1, 10700, 3, hundred, true));
		// Level 4 with the cache flag off computes 120.
		Assert.Equal(new BigInteger(120), Manager.PowCalculation(PowType.ReplayGetMaterialBonus, 1, 10700, 4, hundred, false));
		Assert.Equal(new BigInteger(110), Manager.PowCalculation(PowType.ReplayGetMaterialBonus, 1, 10700, 3, hundred, true));
		Assert.Equal(new BigInteger(110), Manager.PowCalculation(PowType.ReplayGetMaterialBonus, 1, 10700, 2, hundred, true));
		// Base 2 at level 12 on a value of 1 gives 2048, which is 2 to the 11th; the repeat must
		// match.
		Assert.Equal(new BigInteger(2048), Manager.PowCalculation(PowType.ReplayGetMaterialBonus, 2, 20000, 12, BigInteger.One, true));
		Assert.Equal(new BigInteger(2048), Manager.PowCalculation(PowType.ReplayGetMaterialBonus, 2, 20000, 12, BigInteger.One, true));
	}

	[Fact]
	public void TimesShowAsClockTextAndCostACrystalPerHundredSeconds()
	{
		// 3725 s is 1 h 2 min 5 s; without hours it shows only minutes and seconds.
		Assert.Equal("1:02:05", Manager.TimeFormatChenge(3725, true));
		Assert.Equal("02:05", Manager.TimeFormatChenge(3725, false));
		Assert.Equal("00:59", Manager.TimeFormatChenge(59, false));
		// Each started 100 s costs one crystal, with a minimum of one: 250 gives 2, while 99 and 0
		// give 1.
		Assert.Equal(2, Call(Manager, "TimeToCrystal", 250));
		Assert.Equal(1, Call(Manager, "TimeToCrystal", 99));
		Assert.Equal(1, Call(Manager, "TimeToCrystal", 0));
	}

	[Fact]
	public void DishesNeedMoreMaterialsAndTimeAtHigherLevels()
	{
		var cooking = Game.Find<CookingManager>();
		cooking.cooks[0].useMaterialVaule[0] = 4;
		// At level 0 the need equals the base amount of 4; at level 1 it becomes 18.
		Assert.Equal(4, Call(cooking, "MaterialNeedValue", 0, 0));
		cooking.cooks[0].level = 1;
		Assert.Equal(18, Call(cooking, "MaterialNeedValue", 0, 0));
		cooking.cooks[19].level = 2;
		cooking.CookingEffectUpdate(19);
		// Dish 19 at level 2 gives an effect value of 90.
		Assert.Equal(90, cooking.cooks[19].effectValue);
		cooking.haveSozaiNum[0] = 18;
		cooking.haveSozaiNum[1] = 5;
		cooking.haveSozaiNum[2] = 5;
		Assert.True(cooking.CookingStart(0));
		// Dish 0 at level 1 takes 60 × 2 = 120 s, cut to 90% by dish 19, which makes 108.
		Assert.Equal(60 * 2 * 90 / 100, cooking.cooks[0].cookingTime);
		// Starting takes 18, 4 and 4, leaving 0, 1 and 1, so a second start fails.
		Assert.Equal(new[] { 0, 1, 1 }, cooking.haveSozaiNum.Take(3));
		Assert.False(cooking.CookingStart(0));

		cooking.cooks[19].level = 20;
		cooking.CookingEffectUpdate(19);
		cooking.haveSozaiNum[3] = 1;
		Assert.True(cooking.CookingStart(1));
		// With dish 19 at level 20 the cooking time drops to 1 s, and taking off that second
		// finishes the dish and raises its level.
		Assert.Equal(1, cooking.cooks[1].cookingTime);
		cooking.CookingTimeDown(1, 1);
		Assert.Equal(1, cooking.cooks[1].level);
	}

	[Fact]
	public void HelperAttackPointsFollowDpsIntervalAndBoosts()
	{
		var helper = new PlayerHelper { dps = new BigInteger(10), attackInterval = 1.5f, CookingPowerUpValue = new BigInteger(110), TreasurePowerUpValue = new BigInteger(3) };
		Game.Find<HelperManager>().HelperDpsToAttackPoint(helper);
		Assert.Equal(new BigInteger(19), helper.attackPoint);
		// The cooking boost of 110 turns DPS 10 into 10 × 110 / 100 = 11.
		Assert.Equal(new BigInteger(11), helper.cookPlusDps);
		Assert.Equal(new BigInteger(3), helper.realDps);
	}

	[Fact]
	public void TapDamageAddsHelperShareAndMultipliers()
	{
		var helpers = Game.Field<PlayerHelper[]>(Manager, "playerHelper");
		helpers[0].level = 1;
		helpers[1].level = 1;
		Manager.helperDpsSum = new BigInteger(1000);
		var cooking = Game.Find<CookingManager>();
		cooking.cooks[12].level = 5;
		cooking.CookingEffectUpdate(12);
		game.Player.OnetapDamege = new BigInteger(100);
		Manager.tapDamageMagnification = new BigInteger(200);
		Manager.TapDamegeRecalculation();
		// Tap damage 100, magnification 200, two levelled helpers sharing a DPS sum of 1000, and
		// dish 12 at level 5 give (100 + 20) × 2 + 5 = 245.
		Assert.Equal(new BigInteger((100 + 20) * 2 + 5), game.Player.realAttackDamege);
	}

	[Fact]
	public void SkillValuesGrowByTheirOwnFormulas()
	{
		var skills = Game.Find<SkillManager>();
		var values = Enumerable.Range(0, 7).Select(i => (int)skills.PlayerSkillLevelUpValueDecide(i, 2)).ToArray();
		// Level 2 values for skills 0 to 6, in order.
		Assert.Equal(new[] { 80, 210, 150, 7, 13, 5, 1 }, values);
	}

	/// <summary>
	/// Sets the last end time to secondsAway ago with no pause and no offer pending, hides the
	/// offer button, and runs the start-up time step. It returns the offer if the button came back,
	/// or -1 if it did not.
	/// </summary>
	BigInteger OfferAfter(int secondsAway, int helperDps)
	{
		var helpers = Game.Field<PlayerHelper[]>(Manager, "playerHelper");
		helpers[0].level = 1;
		helpers[0].dps = new BigInteger(helperDps);
		var now = DateTime.Now;
		Scenes.Set(Manager, "endTime", now.AddSeconds(-secondsAway), "pauseTime", default(DateTime), "courseFromTimeManey", BigInteger.Zero);
		Session.Find("CourseFromTimeMoneyButton").SetActive(false);
		Call(Manager, "StartTimeShori", now);
		return Game.Active("CourseFromTimeMoneyButton") ? Game.Field<BigInteger>(Manager, "courseFromTimeManey") : BigInteger.MinusOne;
	}

	[Fact]
	public void IdleCoinsStartAfterTwoHundredSecondsAndStopAtOneDay()
	{
		Assert.Equal(BigInteger.MinusOne, OfferAfter(199, 1000));
		Assert.Equal(BigInteger.MinusOne, OfferAfter(200, 1000));
		// Only time beyond 200 s counts: 1000 × (201 - 200) × 40 / 1000 = 40.
		Assert.Equal(new BigInteger(40), OfferAfter(201, 1000));
		// Time away is capped at one day: 5 × (86400 - 200) × 40 / 1000 = 17240.
		Assert.Equal(new BigInteger(5 * (86400 - 200) * 40 / 1000), OfferAfter(3 * 86400, 5));
	}

	[Fact]
	public void AchievementsClaimTheirFiveGoalsInOrder()
	{
		var achieve = Game.Find<AchieveManager>();
		Manager.achieveVaule[1] = new BigInteger(49);
		// 49 is below the first goal, so nothing is paid.
		Assert.Equal(BigInteger.Zero, achieve.AchieveLevelUpCheck(1));
		Manager.achieveVaule[1] = new BigInteger(500);
		// 500 reaches all five goals; successive claims pay 5, 10, 20, 30 and 50, and a sixth call
		// pays 0.
		var crystals = Enumerable.Range(0, 6).Select(i => (int)achieve.AchieveLevelUpCheck(1)).ToArray();
		Assert.Equal(new[] { 5, 10, 20, 30, 50, 0 }, crystals);
		Assert.Equal(5, achieve.AchieveLevel[1]);
		Assert.Equal("5/5", Game.Field<UILabel[]>(achieve, "achieveCountLabel")[1].text);
		Manager.achieveVaule[4] = new BigInteger(4);
		// A value of 4 pays one claim of 5, and a second call pays nothing.
		Assert.Equal(new BigInteger(5), achieve.AchieveLevelUpCheck(4));
		Assert.Equal(BigInteger.Zero, achieve.AchieveLevelUpCheck(4));
		Assert.Equal("4/5", Game.Field<UILabel[]>(achieve, "achieveValueLabel")[4].text);
	}
}

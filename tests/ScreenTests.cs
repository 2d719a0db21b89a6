/*
 * Checks whole-screen behaviour of a running game: start-up loading and title fade, settings
 * switches and handedness, menu panel changes, time spent away, saving and reloading, restart, and
 * the server register and login calls. Tests that span two runs build a first Game from SQL, note
 * its save folder and call Keep. They then start a second Game on that folder to check what was
 * read back.
 */
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

/// <summary>Start, settings, menu panels, offline time, save, restart, reports.</summary>
public class ScreenTests
{
	[Fact]
	public void StartLoadsTheSaveFillsTheLabelsFadesTheTitleAndPlaysTheBgm()
	{
		// Stage index 3 shows as stage "4", and 1234 shows as "1.23k".
		using var game = new Game("UPDATE mst_game SET money='1234', now_stage_num=3");
		Assert.Equal("1.23k", Game.Text("MoneyLabel"));
		Assert.Equal("4", Game.Text("StageLabel1"));
		Assert.Equal("Lv.1", Game.Text("Level"));
		Assert.True(File.Exists(Path.Combine(game.Save, Scenes.DbName)));
		Assert.DoesNotContain(EngineHost.Objects, g => g.GetComponent<Title>() != null);
		Assert.False(Game.Active("TitlePanel"));
		Assert.True(Game.Active("AllUIRoot"));
		Assert.True(Session.Find("SoundManager").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(20, Game.Find<CookingManager>().cooks.Length);
	}

	[Fact]
	public void TheSettingsMenuSlidesAndItsSwitchesToggleSoundAndLanguage()
	{
		using var game = new Game();
		var setting = Game.Find<SettingManager>();
		game.Tap("setting/settingButton");
		game.Wait(0.6f);
		// After its 0.6 s slide the settings grid sits at y 3.2; a second tap slides it back to
		// 4.5.
		Assert.Equal(3.2f, Session.Find("SettingGrid").transform.localPosition.y, 3);
		game.Tap("setting/0");
		game.Tap("setting/1");
		game.Tap("setting/2");
		Assert.Equal(new[] { false, false, false }, setting.SettingOn.Take(3));
		Assert.Equal("SE_off", Game.Field<UISprite[]>(setting, "settingIconSprites")[0].spriteName);
		// With the first three switches off, the SE icon shows off, the BGM stops and the skill 1
		// label reads in English.
		Assert.False(Session.Find("SoundManager").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Unlock\nLv.2", Game.Field<UILabel[]>(Game.Find<SkillManager>(), "SkilllevelUpCostMoneyLabel")[1].text);
		game.Tap("setting/settingButton");
		game.Wait(0.6f);
		Assert.Equal(4.5f, Session.Find("SettingGrid").transform.localPosition.y, 3);
	}

	[Fact]
	public void HandednessMirrorsTheLayoutAfterTheWaitPanel()
	{
		using var game = new Game();
		game.Tap("setting/3");
		// Setting 3 shows the wait panel and blocks touches until the mirrored layout is in place
		// about 2.5 s later.
		Assert.True(Game.Active("PleaseWaitPanel"));
		Assert.True(game.Manager.TouchBanFlag);
		game.Wait(2.6f);
		Assert.Equal(new UnityEngine.Vector3(-74, 0, 0), Session.Find("MenuInfoRoot").transform.localPosition);
		Assert.Equal(new UnityEngine.Vector3(149, -224, -47), Session.Find("RayShotObje").transform.localPosition);
		Assert.False(game.Manager.TouchBanFlag);
		Assert.False(Game.Active("PleaseWaitPanel"));
	}

	[Fact]
	public void SettingFourOpensTheStorePageAndFiveDoesNothing()
	{
		using var game = new Game();
		string opened = null;
		// The URL hook is swapped for one that records the URL, and the finally puts the old hook
		// back even when an assertion fails.
		var before = Application.UrlOpened;
		Application.UrlOpened = url => opened = url;
		try
		{
			game.Tap("setting/5");
			Assert.Null(opened);
			game.Tap("setting/4");
			Assert.StartsWith("https://play.google.com/store/apps/details", opened);
		}
		finally { Application.UrlOpened = before; }
		// Setting 4 is switched on by its tap as well as opening the page.
		Assert.True(Game.Find<SettingManager>().SettingOn[4]);
	}

	[Fact]
	public void TheCrystalPanelShowsTheBalanceAndTheOfferAndFadesWhenLeft()
	{
		using var game = new Game("UPDATE mst_game SET crystal='42', set_enemy_drop_money='3'");
		game.Session.Menu(3);
		Assert.True(Game.Active("MenuPanel3"));
		Assert.False(Game.Active("MenuPanel0"));
		Assert.Equal(3, Game.Field<int>(game.Manager, "nowMenuPanelNum"));
		Assert.Equal("42", Game.Text("CrystalLabel"));
		Assert.True(game.PanelOpen("crystalPanel"));
		// With the enemy drop money set to 3, the crystal panel's coin offer reads 15.00k.
		Assert.Equal("15.00k", Game.Text("crystalPayGetManeyLabel"));
		game.Session.Menu(1);
		game.Wait(0.5f);
		Assert.True(Game.Active("MenuPanel1"));
		// Leaving menu 3 fades the crystal panel out within 0.5 s.
		Assert.False(game.PanelOpen("crystalPanel"));

		var center = Game.Find<UIPanelSenterVectorGet>();
		center.SendMessage("CenterVectorGet", 2);
		game.Wait(0.3f);
		// A second centring request before the first has finished still ends on panel 4 and hides
		// panel 2.
		center.SendMessage("CenterVectorGet", 4);
		game.Wait(0.6f);
		Assert.True(Game.Active("MenuPanel4"));
		Assert.False(Game.Active("MenuPanel2"));
	}

	/// <summary>
	/// Local time, in the same default format the save is read back with.
	/// </summary>
	static string Away(int seconds) => DateTime.Now.AddSeconds(-seconds).ToString();

	[Fact]
	public void TimeAwayRunsCooldownsAndCookingDownAndOffersIdleCoins()
	{
		// Away for 1000 s: skill 0's 500 s cooldown and dish 3's 900 s cooking both run out while
		// away.
		using var game = new Game("UPDATE mst_helper SET level=1 WHERE id=0; UPDATE mst_player_skill SET level=1, revival_time=500 WHERE id=0; "
			+ "UPDATE mst_cooking SET wait_time=900 WHERE id=3; UPDATE mst_game SET game_end_time='" + Away(1000) + "'");
		Assert.True(Game.Active("CourseFromTimeMoneyButton"));
		var offered = Game.Field<BigInteger>(game.Manager, "courseFromTimeManey");
		// Helper DPS 5 over 1000 - 200 s gives 5 × 800 × 40 / 1000 = 160, with one second of slack
		// either way.
		Assert.InRange(offered, new BigInteger(159), new BigInteger(161));
		Assert.True(game.Player.playerSkills[0].revivalTime <= 0);
		Assert.Equal(1, Game.Find<CookingManager>().cooks[3].level);
		game.Tap("course/CourseFromTimeMoneyButton");
		game.Wait(1);
		// The coins collected come to the offer rounded down to a multiple of 5.
		Assert.Equal(offered / 5 * 5, game.Money);
		Assert.False(Game.Active("CourseFromTimeMoneyButton"));
	}

	[Fact]
	public void OnResumeTheTimeAwayCountsFromThePauseSave()
	{
		using var game = new Game("UPDATE mst_helper SET level=1 WHERE id=0");
		game.Wait(120);
		game.Session.Execute("pause");
		Assert.InRange(Game.Field<DateTime>(game.Manager, "pauseTime"), DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(5));
		// 120 s of play is under the 200 s threshold, so pausing offers nothing.
		Assert.False(Game.Active("CourseFromTimeMoneyButton"));
		Scenes.Set(game.Manager, "pauseTime", DateTime.Now.AddSeconds(-700));
		game.Session.Execute("resume");
		game.Wait(0.2f);
		Assert.True(Game.Active("CourseFromTimeMoneyButton"));
		// A pause moved 700 s back gives 5 × (700 - 200) × 40 / 1000 = 100 on resume.
		Assert.InRange(Game.Field<BigInteger>(game.Manager, "courseFromTimeManey"), new BigInteger(99), new BigInteger(101));
	}

	[Fact]
	public void SaveOnQuitIsReadBackOnTheNextStart()
	{
		string save;
		{
			var first = new Game("UPDATE mst_game SET money='500', crystal='12'; UPDATE mst_material SET have_num=4 WHERE id=5; UPDATE mst_cooking SET level=2 WHERE id=7");
			save = first.Save;
			first.Tap("statusUp/PlayerLevelUpButton");
			first.KillUntil("2/10");
			first.Tap("setting/2");
			first.Manager.achieveVaule[0] = new BigInteger(100);
			first.Session.Menu(4);
			first.Tap("achieve/0");
			int mark = Server.Mark;
			first.Session.Execute("quit");
			first.Wait(0.2f);
			// The level-up cost 15, so 500 becomes 485, which is reported on quit.
			Assert.Equal("485", Server.Received("user/updateInt08", mark).Single().form["int08"]);
			first.Keep();
		}
		using var game = new Game(null, 1, save);
		Assert.Equal(new BigInteger(485), game.Money);
		// The achievement claimed before quitting added 5 to the 12 crystals.
		Assert.Equal(new BigInteger(17), game.Manager.crystal);
		Assert.Equal(2, game.Player.level);
		Assert.Equal("2/10", Game.Text("StageProgressLabel"));
		Assert.Equal(4, Game.Find<CookingManager>().haveSozaiNum[5]);
		Assert.Equal(2, Game.Find<CookingManager>().cooks[7].level);
		Assert.False(Game.Find<SettingManager>().SettingOn[2]);
		Assert.Equal(1, Game.Find<AchieveManager>().AchieveLevel[0]);
	}

	[Fact]
	public void HelperCostsSurviveARestartOfTheGame()
	{
		string save;
		{
			var first = new Game("UPDATE mst_game SET money='1000'");
			save = first.Save;
			first.Session.Menu(1);
			first.Tap("helperUp/0", 2);
			first.Session.Execute("pause");
			first.Keep();
		}
		using var game = new Game(null, 1, save);
		var helper = Game.Field<PlayerHelper[]>(game.Manager, "playerHelper")[0];
		Assert.Equal(2, helper.level);
		// After two level-ups the costs are 10 + 11 and, for the next level, 10 + 11 + 13; they
		// come back unchanged after the save is reloaded.
		Assert.Equal(new BigInteger(10 + 11), helper.LevelUpCostValue);
		Assert.Equal(new BigInteger(10 + 11 + 13), helper.NextLevelUpCostValue);
	}

	[Fact]
	public void RestartResetsProgressKeepsCrystalsAndReloadsFromTheSave()
	{
		using var game = new Game("UPDATE mst_player SET level=15; UPDATE mst_game SET money='100000', crystal='50', now_stage_num=4; UPDATE mst_cooking SET level=1 WHERE id=2; UPDATE mst_helper SET level=3 WHERE id=1");
		int mark = Server.Mark;
		// Skill 6 at level 15 asks for confirmation, and yes starts the restart with the pre-stage
		// panel.
		game.Tap("statusUp/6");
		game.Tap("confirmation/yes");
		Assert.True(game.PanelOpen("prestagePanel"));
		game.Wait(8);
		Assert.Equal(0, game.Manager.nowStageNum);
		Assert.Equal(1, game.Player.level);
		Assert.Equal(BigInteger.Zero, game.Money);
		// Restart clears stage, level and money but keeps crystals, cooking levels and one count
		// in achievement 4; helper levels return to 0.
		Assert.Equal(new BigInteger(50), game.Manager.crystal);
		Assert.Equal(BigInteger.One, game.Manager.achieveVaule[4]);
		Assert.Equal(1, Game.Find<CookingManager>().cooks[2].level);
		Assert.Equal(0, Game.Field<PlayerHelper[]>(game.Manager, "playerHelper")[1].level);
		Assert.Equal("1", Game.Text("StageLabel1"));
		Assert.Equal("1", Server.Received("user/updateInt03", mark).Single().form["int03"]);
	}

	[Fact]
	public void ANewInstallRegistersKeepsItsIdAndLaterLogsIn()
	{
		string save, id;
		int mark = Server.Mark;
		{
			var first = new Game();
			save = first.Save;
			// A first run writes a generated id into the save folder and registers once.
			id = File.ReadAllText(Path.Combine(save, "GenerateId.txt"));
			first.Keep();
		}
		Assert.Single(Server.Received("user/register", mark));
		Assert.NotEmpty(id);
		mark = Server.Mark;
		using var game = new Game(null, 1, save);
		Assert.Empty(Server.Received("user/register", mark));
		// A second start from the same save skips register and logs in with the stored id.
		Assert.Equal(id, Server.Received("user/login", mark).Single().form["generateId"]);
	}
}

/*
 * Runs the main loop of a tap-battle game. It loads saved state from SQLite, then handles taps,
 * enemy kills, coin and material drops, boss fights, skill cooldowns, cooking timers, crystals and
 * restarts, and writes everything back on pause or quit. Start runs SetUp, which sends a chain of
 * query callbacks that fill the data and then set dataGetEnd; after that Redisplay builds every
 * display and setUpEnd lets Update act. Damage goes from TapAttack or HelperAttack through Attack
 * to battleManager, and EnemyDead credits a kill and picks the next enemy. Server time on start
 * and resume feeds StartTimeShori, which applies the offline gap. Large values are BigInteger and
 * are reported to Cross.Service as leading digits plus a NumberUnit.
 */
using System;
using System.Collections;
using System.Numerics;
using UnityEngine;
using Cross;

public class MyGameManager : MonoBehaviour
{
	/// <summary>
	/// Optional; StartStatus and SendStatus skip all reporting when it is unassigned.
	/// </summary>
	[SerializeField]
	private StagePlayStatusClicker AAAAAA;
	public TextMesh debugText;
	/// <summary>
	/// When false, GameDataSendDatabase returns at once, so pause and quit save nothing to SQLite.
	/// </summary>
	[SerializeField]
	private bool EndDataSendForDatabese;
	[SerializeField]
	private BattleManager battleManager;
	[SerializeField]
	private SQliteToClass sqliteScript;
	[SerializeField]
	private SkillManager skillManager;
	[SerializeField]
	private HelperManager helperManager;
	[SerializeField]
	private SlideFedeText SlideFedeTextScript;
	[SerializeField]
	private SoundManager soundManager;
	[SerializeField]
	private HelperAttackManager helperAttackManager;
	[SerializeField]
	private EffectManager effectManager;
	[SerializeField]
	private AchieveManager achieveManager;
	[SerializeField]
	private SettingManager settingManager;
	[SerializeField]
	private CookingManager cookingManager;
	[SerializeField]
	private SystemManager systemManager;
	[SerializeField]
	private GameObject allUIRoot;
	[SerializeField]
	private GameObject FrameRoot;
	[SerializeField]
	private GameObject SkillInvocationRoot;
	[SerializeField]
	private GameObject MenuScroolPanel;
	[SerializeField]
	private GameObject rayObje;
	[SerializeField]
	private BackGroundTest backGroundTest;
	[SerializeField]
	private UIPanel PlayerSkillUpPanel;
	[SerializeField]
	private UIPanel HelperLevelUpPanel;
	[SerializeField]
	private UIPanel GamePanel;
	[SerializeField]
	private UIPanel BuyMasseagePanel;
	[SerializeField]
	private UIPanel confirmationPanel;
	[SerializeField]
	private UIPanel crystalPanel;
	[SerializeField]
	private UIPanel prestagePanel;
	[SerializeField]
	private UILabel BuyMessageLabel;
	[SerializeField]
	private UILabel BuyCrystalLabel;
	[SerializeField]
	private UILabel confirmationMessageLabel;
	[SerializeField]
	private UILabel confirmationYesLabel;
	[SerializeField]
	private UILabel confirmationNoLabel;
	[SerializeField]
	private Camera NGUICamera;
	[SerializeField]
	private UISprite moneySprite;
	[SerializeField]
	private UILabel moneyLabel;
	[SerializeField]
	private UILabel crystalLabel;
	[SerializeField]
	private UILabel stageProgressLabel;
	[SerializeField]
	private GameObject TryBossButtonObje;
	[SerializeField]
	private UILabel TryBossButtonLabel;
	[SerializeField]
	private UISprite[] stageIcons;
	[SerializeField]
	private UILabel[] stageLabel;
	[SerializeField]
	private UIPanel InfoBoxRoot;
	[SerializeField]
	private UIPanel FailureMessagePanel;
	[SerializeField]
	private UILabel FailureMessageLabel;
	[SerializeField]
	private UISprite CrystalToMoneySprite;
	/// <summary>
	/// Current coins. They change through GetMoney and through the ref money passed to skill and
	/// helper level-ups, and a restart sets them to zero.
	/// </summary>
	private BigInteger money;
	/// <summary>
	/// Crystal count. Several calls turn it into an int with int.Parse of its text, so it has to
	/// stay within int range.
	/// </summary>
	public BigInteger crystal;
	/// <summary>
	/// Index into stages, not the stage id. Only a boss kill in EnemyDead advances it.
	/// </summary>
	public int nowStageNum;
	/// <summary>
	/// Normal kills made in the current stage. Once it reaches the stage length, the next pick can
	/// be the boss.
	/// </summary>
	private int stageProgressCount;
	private Player player;
	private Enemy[] enemys;
	private Stage[] stages;
	private PlayerHelper[] playerHelper;
	private int helperUnlockCount;
	private bool dataGetEnd;
	private bool setUpEnd;
	/// <summary>
	/// True while a boss is being fought. Update then calls BossLimitDown every frame, and
	/// EnemyDead uses this flag to choose boss rewards.
	/// </summary>
	private bool bossBattleFlag;
	/// <summary>
	/// Index into enemys of the enemy on screen; DecideNextEnemy rerolls so that it is not
	/// repeated.
	/// </summary>
	private int beforeEnemyId;
	/// <summary>
	/// Set after a retreat or timeout, when a full stage is loaded, or after the last boss. While
	/// it is set, DecideNextEnemy keeps giving normal enemies until the boss button clears it.
	/// </summary>
	private bool overStageProgressCounting;
	/// <summary>
	/// Public switch. While it is true, new taps are not dispatched and a release fires no
	/// level-up, but holding can still repeat level-ups.
	/// </summary>
	public bool TouchBanFlag;
	private DateTime gameStartTime;
	/// <summary>
	/// Four percentage multipliers where 100 means ×1. HelperAttack, TapDamegeRecalculation and
	/// EnemyDead multiply by the ones they use and divide by 100 for each.
	/// </summary>
	public BigInteger tapDamageMagnification = new BigInteger(100);
	public BigInteger allDamageMagnification = new BigInteger(100);
	public BigInteger helperDamageMagnification = new BigInteger(100);
	public BigInteger dropMoneyMagnification = new BigInteger(100);
	[HideInInspector]
	public BigInteger tapCyecleCount = BigInteger.One;
	public bool[] MenuIconNewLabelFlag = new bool[6];
	public BigInteger helperDpsSum = new BigInteger(0);
	[HideInInspector]
	public BigInteger[] achieveVaule = new BigInteger[(int)AchieveType.Length];
	/// <summary>
	/// Base rare-enemy chance. DecideNextEnemy rolls 0 to 100 and accepts values up to this plus
	/// the cooking bonus, so 2 alone gives 3 in 101.
	/// </summary>
	private int RareEnemyDefaultEncountV = 2;
	private BigInteger tapDamage;
	private float[] helperSkillDamageUps;
	private int helperCount;
	[SerializeField]
	private GameObject courseFromTimeMoneyButton;
	[SerializeField]
	private GameObject coinPrefab;
	[SerializeField]
	private GameObject crystalPrefab;
	[SerializeField]
	private GameObject fairyPrefab;
	[SerializeField]
	private GameObject touchEffectPrefab;
	[SerializeField]
	private GameObject damegeTextPrefab;
	[SerializeField]
	private GameObject sozaiPrefab;
	[SerializeField]
	private GameObject treasurePrefab;
	[SerializeField]
	private GameObject treasureToHelperEffect;
	[SerializeField]
	private GameObject treasurePowerUpingGlowEffect;
	/// <summary>
	/// Offline seconds from StartTimeShori, capped at 86400 before offline coins are computed.
	/// </summary>
	private int courseFromGameTime;
	[SerializeField]
	private UILabel[] MenuIconNewLabel;
	[SerializeField]
	private UILabel[] MenuIconNewLabel_2;
	private MenuIcon menuIcon;
	private bool tapAttackFlag;
	private int startStageNum;
	private int startHelperUnlock;
	public Vector3 treasureCoinCreatePosiBack;
	[SerializeField]
	private UILabel crystalPayGetManeyLabel;
	/// <summary>
	/// Used directly as an index into enemys and compared with Enemy.id in EnemyDead. The rare
	/// payout therefore needs the row at index 8 to carry id 8.
	/// </summary>
	private const int RareEnemyId = 8;
	/// <summary>
	/// Seconds counted toward the next fairy roll. OneSecondCounter rolls every fairyCreateTime
	/// seconds once nowStageNum reaches fairyUnlockStageNum.
	/// </summary>
	private int fairyCreateTimeNow;
	/// <summary>
	/// Current spawn chance out of 101 roll outcomes. It is halved after each spawn and reset to
	/// fairyCreateDefaultV after a miss.
	/// </summary>
	private int fairyCreateNowV = 70;
	private int fairyCreateDefaultV = 70;
	private int fairyCreateTime = 80;
	private int fairyUnlockStageNum = 10;
	/// <summary>
	/// Hold-to-repeat timing. inputingTime counts held seconds, and each repeat shortens
	/// renzokuLevelUpInterval by 0.03 while it is above renzokuLevelUpIntervalMini. A new press
	/// resets the interval to renzokuLevelUpIntervaldefault.
	/// </summary>
	private float inputingTime;
	private float renzokuLevelUpStartTime;
	private float renzokuLevelUpIntervalNow;
	private float renzokuLevelUpInterval = 0.4f;
	private float renzokuLevelUpIntervalMini = 0.16f;
	private float renzokuLevelUpIntervaldefault = 0.3f;
	[SerializeField]
	private UnityAdsButtonCustom unityAdsButtonCustom;
	/// <summary>
	/// Crystal price of the cooldown or cooking finish shown in the buy panel. A nonzero value
	/// marks a pending purchase, which the useCrystal collider settles.
	/// </summary>
	private BigInteger useCoolDownCrystalValue = new BigInteger(0);
	/// <summary>
	/// Offline coin reward computed in StartTimeShori and paid out as five coins by
	/// CourseFromTimeManeyGet.
	/// </summary>
	private BigInteger courseFromTimeManey;
	/// <summary>
	/// Highest helper DPS, tap damage and held money seen so far. They are saved to SQLite, and
	/// each is sent to Cross.Service only on a new high.
	/// </summary>
	private BigInteger heightHelperDps;
	private BigInteger heightTapDamege;
	private BigInteger heightHaveMoney;
	/// <summary>
	/// Which kind of timer, and which slot, the pending crystal purchase applies to.
	/// </summary>
	private NowSelectCoolDownType nowSelectCoolDownType;
	private int nowSelectCoolDownNum;
	/// <summary>
	/// MenuIcon index of the open menu panel, set by MunuPanelChengeCall.
	/// </summary>
	private int nowMenuPanelNum;
	/// <summary>
	/// Save time written by GameDataSendDatabase. On the next server time it replaces endTime as
	/// the start of the offline gap, and is then cleared.
	/// </summary>
	private DateTime pauseTime;
	/// <summary>
	/// Cache for PowCalculation. For each slot it holds the last raised power and the level that
	/// power belongs to; a level of 0 or less means the slot is empty.
	/// </summary>
	private BigInteger[] NowPowData = new BigInteger[(int)PowType.Length];
	private int[] PowDataLevel = new int[(int)PowType.Length];
	/// <summary>
	/// Set on resume so the next StartTimeShori keeps gameStartTime. Save times are computed from
	/// gameStartTime plus Time.realtimeSinceStartup.
	/// </summary>
	private bool gameStartTimeNotSet;
	/// <summary>
	/// Last saved game time loaded from mst_game. A default value means none was parsed, which
	/// StartTimeShori treats as a first launch.
	/// </summary>
	private DateTime endTime;

	/// <summary>
	/// Calls AAAAAA.Play when it is assigned; this runs at Start and on resume.
	/// </summary>
	private void StartStatus()
	{
		if (AAAAAA == null)
		{
			return;
		}
		AAAAAA.Play();
	}

	/// <summary>
	/// Reports a helper's first level-up through AAAAAA.Finish. Each BigInteger goes out as a pair:
	/// BigIntegerToIntInteger gives the leading digits and BigIntegerToNumberUnit the count of
	/// three-digit groups. Money 12345 is sent as 12 with unit 1.
	/// </summary>
	private void SendStatus(int helperId, BigInteger beforeMoney)
	{
		if (AAAAAA == null)
		{
			return;
		}
		string dpsString = BigIntegerToIntInteger(helperDpsSum).ToString();
		NumberUnit dpsStringNumberUnit = BigIntegerToNumberUnit(helperDpsSum);
		string otgString = BigIntegerToIntInteger(player.OnetapDamege).ToString();
		NumberUnit otgStringNumberUnit = BigIntegerToNumberUnit(player.OnetapDamege);
		string bmString = BigIntegerToIntInteger(beforeMoney).ToString();
		NumberUnit bmStringNumberUnit = BigIntegerToNumberUnit(beforeMoney);
		string amString = BigIntegerToIntInteger(money).ToString();
		NumberUnit amStringNumberUnit = BigIntegerToNumberUnit(money);
		Debug.Log("nowStageNum" + nowStageNum);
		Debug.Log("restart" + int.Parse(achieveVaule[(int)AchieveType.totalRestart].ToString()));
		Debug.Log("helperId" + helperId);
		Debug.Log("bmString" + int.Parse(bmString));
		Debug.Log("bmStringNumberUnit" + bmStringNumberUnit);
		Debug.Log("amString" + int.Parse(amString));
		Debug.Log("amStringNumberUnit" + amStringNumberUnit);
		Debug.Log("dpsString" + int.Parse(dpsString));
		Debug.Log("dpsStringNumberUnit" + dpsStringNumberUnit);
		Debug.Log("otgString" + int.Parse(otgString));
		Debug.Log("otgStringNumberUnit" + otgStringNumberUnit);
		AAAAAA.Finish((int)Cross.Service.StageResultType.Success, nowStageNum, int.Parse(achieveVaule[(int)AchieveType.totalRestart].ToString()), helperId, int.Parse(bmString), bmStringNumberUnit, int.Parse(amString), amStringNumberUnit, int.Parse(dpsString), dpsStringNumberUnit, int.Parse(otgString), otgStringNumberUnit);
	}

	/// <summary>
	/// Going to the background saves state and may report a money high. Returning prepares the
	/// queries again, restarts status reporting and asks the server for time. gameStartTimeNotSet
	/// is set first so StartTimeShori keeps the original start time.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			GameDataSendDatabase();
			HeightHaveMoneyDataServerSend();
		}
		else
		{
			sqliteScript.QuerySetUp();
			StartStatus();
			gameStartTimeNotSet = true;
			Cross.Service.LoadServerTime(delegate(DateTime dt)
			{
				StartTimeShori(dt);
			});
		}
	}

	/// <summary>
	/// Prepares the query setup in Awake, before Start, because SetUp opens the database and sends
	/// queries straight away.
	/// </summary>
	private void Awake()
	{
		sqliteScript.QuerySetUp();
	}

	private void Start()
	{
		StartStatus();
		// Started by name as a coroutine, so SetUp can yield while the query callbacks fill the
		// data.
		StartCoroutine("SetUp");
		Debug.Log("valus sss");
	}

	/// <summary>
	/// Loads all saved data and builds every display, and only then sets setUpEnd, which gates
	/// Update; the one-second ticker also starts here. If the database cannot be opened, the
	/// coroutine stops and the game stays in the set-up state.
	/// </summary>
	private IEnumerator SetUp()
	{
		if (!sqliteScript.DatabaseOpen())
		{
			Debug.Log("データベースが開けなかった！！　よっ！！！！！！！！！！");
			yield break;
		}
		// Starts the callback chain game → player → enemy → stage → skill → helper → achieve →
		// setting → material → cooking; the last callback sets dataGetEnd.
		GameDataGetQuerySend();
		// If the chain has not finished, waits for the end of the current frame once before
		// closing the database.
		if (!dataGetEnd)
		{
			yield return new WaitForEndOfFrame();
		}
		sqliteScript.DatabaseClose();
		// Cooking effects are updated before Redisplay, because its tap damage reads
		// cooks[...].effectValue.
		for (int i = 0; i < cookingManager.cooks.Length; i++)
		{
			cookingManager.CookingEffectUpdate(i);
		}
		cookingManager.CookInfoWrite();
		Redisplay();
		setUpEnd = true;
		InvokeRepeating("OneSecondCounter", 0f, 1f);
		allUIRoot.SetActive(true);
		// The stage and the helper unlock count at session start are kept in startStageNum and
		// startHelperUnlock.
		startStageNum = nowStageNum;
		startHelperUnlock = helperUnlockCount;
		for (int j = 0; j < (int)AchieveType.Length; j++)
		{
			achieveManager.NowGetedAchieveCountUpDate(j);
			achieveManager.TextUpdate(j);
		}
		for (int k = 0; k < settingManager.SettingOn.Length; k++)
		{
			settingManager.SettingIconSet(k);
		}
		settingManager.HandTypeChenge();
		soundManager.BGMPlay(settingManager.SettingOn[(int)SettingType.Bgm], 0);
		// Server time arrives through this callback, and StartTimeShori then applies the offline
		// gap.
		Cross.Service.LoadServerTime(delegate(DateTime dt)
		{
			StartTimeShori(dt);
		});
		setUpEnd = true;
	}

	/// <summary>
	/// Rebuilds every derived value and label from the loaded state: the first enemy, player and
	/// skill costs, skill icon states, stage progress and boss button, helper values, menu "new"
	/// labels and tap damage. Prestage calls it again after a reset.
	/// </summary>
	private void Redisplay()
	{
		// beforeEnemyId tracks this first enemy too, since EnemyHPCut reads its HP through it.
		beforeEnemyId = stages[nowStageNum].encountEnemyId[UnityEngine.Random.Range(0, 5)];
		battleManager.NewEnemySet(enemys[beforeEnemyId], new BigInteger(1), false);
		PrintStageNumber(stages[nowStageNum].id);
		skillManager.PlayerSkillUnlockCheck(player);
		skillManager.LockSkillMasking(player);
		skillManager.PlayerLevelUpCostDecide(player, player.level, true);
		skillManager.PlayerLevelUpPowerUpValue(player, player.level, true);
		// The next cost shown is the current cost plus what PlayerLevelUpCostDecide returns for
		// level + 1. For example, 100 plus 15 shows 115.
		player.NextLevelUpCost = player.LevelUpCost + skillManager.PlayerLevelUpCostDecide(player, player.level + 1, false);
		player.NextLevelUpDamege = skillManager.PlayerLevelUpPowerUpValue(player, player.level + 1, true);
		for (int i = 0; i < player.playerSkills.Length; i++)
		{
			skillManager.PlayerSkillLevelUpCostDecide(player.playerSkills[i], player.playerSkills[i].level, true);
			// Only learned skills (level above 0) get a summed next cost and an icon state. A
			// skill that is still cooling down is shown as unusable.
			if (player.playerSkills[i].level > 0)
			{
				player.playerSkills[i].NextlevelUpMoneyValue = player.playerSkills[i].levelUpMoneyValue + skillManager.PlayerSkillLevelUpCostDecide(player.playerSkills[i], player.playerSkills[i].level + 1, false);
				if (player.playerSkills[i].revivalTime > 0)
				{
					skillManager.SkillUseIconColorChenge(i, false);
				}
				else
				{
					skillManager.SkillUseIconColorChenge(i, true);
				}
			}
			else
			{
				player.playerSkills[i].NextlevelUpMoneyValue = player.playerSkills[i].levelUpMoneyValue;
			}
			player.playerSkills[i].value = skillManager.PlayerSkillLevelUpValueDecide(i, player.playerSkills[i].level);
		}
		skillManager.PlayerSkillInfoRewrite(player, player.playerSkills);
		MenuIconNewLabelFlag[(int)MenuIcon.playerSkill] = skillManager.ButtonSpriteColorChenge(player, money);
		skillManager.PlayerSkillInvaButtonActive(player);
		// Tap damage is computed here and again after HelperDpsSumSet below. It adds shares of
		// helperDpsSum, which is only refreshed there.
		TapDamegeRecalculation();
		MoneyLabelRewrite();
		bossBattleFlag = false;
		// Below the stage length, the count is shown and the boss button hidden. At or above it
		// the boss is waiting, so the button shows BOSS, except on the last stage, where 9999999
		// makes PrintStageNumber show its last-stage text.
		if (stageProgressCount < stages[nowStageNum].length)
		{
			stageProgressLabel.text = stageProgressCount + "/" + stages[nowStageNum].length;
			TryBossButtonObje.SetActive(false);
		}
		else
		{
			overStageProgressCounting = true;
			stageProgressLabel.text = stages[nowStageNum].length + "/" + stages[nowStageNum].length;
			if (nowStageNum + 1 < stages.Length)
			{
				TryBossButtonObje.SetActive(true);
				TryBossButtonLabel.text = "BOSS";
			}
			else
			{
				TryBossButtonObje.SetActive(false);
				PrintStageNumber(9999999);
			}
		}
		// Helper unlocks follow the player level. The next attack and next cost are previews one
		// level ahead.
		helperUnlockCount = helperManager.HelperUnlockCountUp(player.level, playerHelper);
		for (int j = 0; j < playerHelper.Length; j++)
		{
			playerHelper[j].NextLevelUpAttackValue = helperManager.HelperLevelUpAttackUpDicide(playerHelper[j], playerHelper[j].level + 1, true);
			playerHelper[j].NextLevelUpCostValue = playerHelper[j].LevelUpCostValue + helperManager.HelperLevelUpCostDicide(playerHelper[j], playerHelper[j].level + 1, true);
			helperManager.HelperDpsToAttackPoint(playerHelper[j]);
		}
		helperManager.AllHelperInfoRewrite(helperUnlockCount, playerHelper);
		MenuIconNewLabelFlag[(int)MenuIcon.helper] = helperManager.ButtonSpriteColorChenge(helperUnlockCount, playerHelper, money);
		IconNewLabelUpdata();
		CrystalToMoneySpriteColorSet();
		HelperDpsSumSet();
		TapDamegeRecalculation();
		skillManager.PlayerSkillInfoRewrite(player, player.playerSkills);
	}

	/// <summary>
	/// Hands the helper array to helperAttackManager to begin helper attacks.
	/// </summary>
	public void HelperAttackStart()
	{
		helperAttackManager.HelperAttackStart(playerHelper);
	}

	private void TimeGetSend()
	{
		Debug.Log("TimeGetSend");
		systemManager.update = true;
	}

	public void TimeGet(DateTime time)
	{
		Debug.Log("TimeGet" + time.ToString());
	}

	/// <summary>
	/// Turns server time into an offline gap. A default time means the server gave none, and
	/// nothing happens. A missing endTime means a first launch, which only records the time.
	/// Otherwise the gap runs from pauseTime if a save set one, else from endTime; it is rounded to
	/// whole seconds and applied to skill timers and cooking. Gaps of 200 s or more also earn
	/// offline coins.
	/// </summary>
	private void StartTimeShori(DateTime time)
	{
		if (time == default(DateTime))
		{
			Debug.LogWarning("サーバーから時間を取得出来なかったよ。。。。");
		}
		else if (endTime == default(DateTime))
		{
			this.endTime = time;
			this.gameStartTime = time;
			Debug.LogWarning("endTimeがカラ　最初に起動？");
		}
		else
		{
			// After a resume, the original gameStartTime is kept, because save times add
			// Time.realtimeSinceStartup to it and that counts from app launch.
			if (this.gameStartTimeNotSet)
			{
				this.gameStartTimeNotSet = false;
			}
			else
			{
				this.gameStartTime = time;
			}
			TimeSpan dateSub = time - this.endTime;
			// A save made on pause in this session is newer than the loaded endTime, so it takes
			// precedence and is then consumed.
			if (pauseTime != default(DateTime))
			{
				dateSub = time - pauseTime;
				pauseTime = default(DateTime);
			}
			double allSeconds = dateSub.TotalSeconds;
			courseFromGameTime = (int)Math.Round(allSeconds);
			Debug.Log(time);
			Debug.Log(this.endTime);
			Debug.Log("経過時間（秒） = " + courseFromGameTime);
			debugText.text = "cou " + courseFromGameTime;
			if (courseFromGameTime > 0)
			{
				PlayerSkillReciverDown(courseFromGameTime);
				cookingManager.CookingTimeDown(courseFromGameTime);
				// The first 200 seconds earn nothing, and the gap is capped at one day. Coins are
				// 4% of the cooking-boosted helper DPS for each second past 200. A DPS sum of 500
				// over 1200 s gives 500 × 1000 × 40 / 1000 = 20000.
				int allHour = 200;
				if (courseFromGameTime >= allHour)
				{
					if (courseFromGameTime > 86400)
					{
						courseFromGameTime = 86400;
					}
					BigInteger helperDpsSumCookingPlus = new BigInteger(0);
					for (int i = 0; i < playerHelper.Length; i++)
					{
						if (playerHelper[i].level > 0)
						{
							// Each levelled helper's DPS is scaled by its CookingPowerUpValue as a
							// percentage.
							helperDpsSumCookingPlus += playerHelper[i].dps * playerHelper[i].CookingPowerUpValue / new BigInteger(100);
						}
					}
					Debug.Log("helperDpsSumCookingPlus = " + helperDpsSumCookingPlus);
					courseFromTimeManey = helperDpsSumCookingPlus * new BigInteger((courseFromGameTime - allHour) * 40) / new BigInteger(1000);
					// endTime advances only when a reward was earned; the state is saved either
					// way.
					if (courseFromTimeManey > BigInteger.Zero)
					{
						courseFromTimeMoneyButton.SetActive(true);
						this.endTime = time;
					}
					GameDataSendDatabase();
				}
			}
		}
	}

	/// <summary>
	/// Runs only after set-up. A new press makes one pass over the 2D colliders under the pointer,
	/// with branches for coins, materials, treasures, crystal buttons, settings, confirmation
	/// buttons and the tap area. After that, a pointer held or released over the menu area drives
	/// LevelUpEvents: once per repeat interval while held, and once more on release.
	/// </summary>
	private void Update()
	{
		if (!setUpEnd)
		{
			return;
		}
		if (bossBattleFlag)
		{
			battleManager.BossLimitDown();
		}
		bool isTapBan = false;
		if (!TouchBanFlag)
		{
			bool buttonTap = false;
			// The first and second touch both count, so a second finger landing also makes a tap;
			// a mouse click does too.
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				buttonTap = true;
			}
			if (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Began)
			{
				buttonTap = true;
			}
			if (Input.GetMouseButtonDown(0))
			{
				buttonTap = true;
			}
			if (buttonTap)
			{
				// The pointer becomes a world point at this object's screen depth. A short ray
				// downward from it then collects every 2D collider at that spot.
				Vector3 squareScreenPos = NGUICamera.WorldToScreenPoint(transform.position);
				float x = Input.mousePosition.x;
				float y = Input.mousePosition.y;
				Vector3 checkPointVector = NGUICamera.ScreenToWorldPoint(new Vector3(x, y, squareScreenPos.z));
				Vector2 checkPoint = new Vector2(checkPointVector.x, checkPointVector.y);
				RaycastHit2D[] responce = Physics2D.RaycastAll(checkPoint, -Vector2.up, 0.1f);
				if (responce != null)
				{
					for (int i = 0; i < responce.Length; i++)
					{
						if (responce[i].collider)
						{
							if (responce[i].collider.tag == "coin")
							{
								responce[i].collider.gameObject.SendMessage("LerpStart", 1);
							}
							else if (responce[i].collider.tag == "sozai")
							{
								responce[i].collider.gameObject.SendMessage("Get");
							}
							else if (responce[i].collider.tag == "treasure")
							{
								responce[i].collider.gameObject.SendMessage("TreasureTouch");
							}
							else if (responce[i].collider.tag == "crystal")
							{
								if (responce[i].collider.name == "close")
								{
									// A negative delay makes UIPanelAlphaDown start fading at
									// once, over half a second.
									StartCoroutine("UIPanelAlphaDown", new object[2]
									{
										BuyMasseagePanel,
										-1f
									});
								}
								else if (responce[i].collider.name == "useCrystal")
								{
									// With a nonzero pending price, too few crystals shows the
									// crystal count and stops the pass. Otherwise the chosen skill
									// or cooking timer is cut by 99999999 seconds.
									if (useCoolDownCrystalValue != new BigInteger(0))
									{
										if (useCoolDownCrystalValue > crystal)
										{
											crystalLabel.text = crystal.ToString();
											StopCoroutine("UIPanelAlphaDownC");
											UIPanelActiveChenge(true, crystalPanel);
											StartCoroutine("UIPanelAlphaDownC", new object[2]
											{
												crystalPanel,
												2f
											});
											break;
										}
										int finish = 99999999;
										if (nowSelectCoolDownType == NowSelectCoolDownType.PlayerSkill)
										{
											PlayerSkillReciverDown(finish, nowSelectCoolDownNum);
										}
										else if (nowSelectCoolDownType == NowSelectCoolDownType.Cooking)
										{
											cookingManager.CookingTimeDown(finish, nowSelectCoolDownNum);
										}
									}
									// The price is then deducted and the new total reported. The
									// pending price is cleared, so a second press deducts nothing.
									this.CrystalValueChenge(useCoolDownCrystalValue * new BigInteger(-1));
									Service.UpdateBilling(int.Parse(crystal.ToString()));
									useCoolDownCrystalValue = new BigInteger(0);
									StartCoroutine("UIPanelAlphaDown", new object[2]
									{
										BuyMasseagePanel,
										-1f
									});
								}
								else if (responce[i].collider.name == "crystalToCoin")
								{
									// 100 crystals buy a run of ten paid treasure fairies, one
									// every 0.7 s. With fewer crystals, the crystal panel is shown
									// for two seconds instead.
									if (crystal >= new BigInteger(100))
									{
										this.CrystalValueChenge(new BigInteger(-100));
										StartCoroutine(FairyCreateCycle(10));
										int crystalInt = int.Parse(crystal.ToString());
										Service.UpdateBilling(crystalInt);
										Debug.Log("UpdateeBilling : " + crystalInt);
									}
									else
									{
										crystalLabel.text = crystal.ToString();
										StopCoroutine("UIPanelAlphaDownC");
										UIPanelActiveChenge(true, crystalPanel);
										StartCoroutine("UIPanelAlphaDownC", new object[2]
										{
											crystalPanel,
											2f
										});
										break;
									}
								}
							}
							else if (responce[i].collider.tag == "setting")
							{
								// The settings button toggles the settings view. Other setting
								// colliders are named by their setting index.
								if (responce[i].collider.gameObject.name == "settingButton")
								{
									settingManager.FeadInOrOut();
									break;
								}
								int settingNum = 0;
								if (int.TryParse(responce[i].collider.gameObject.name, out settingNum))
								{
									settingManager.SettingChenge(settingNum);
									break;
								}
							}
							else if (responce[i].collider.tag == "confirmation")
							{
								// Taps on a confirmation panel that is fading out (alpha below 1)
								// end Update for this frame, which skips the hold and release
								// checks too.
								if (confirmationPanel.alpha < 1f)
								{
									return;
								}
								if (responce[i].collider.gameObject.name == "close")
								{
									StartCoroutine("UIPanelAlphaDown", new object[2]
									{
										confirmationPanel,
										-1f
									});
								}
								else if (responce[i].collider.gameObject.name == "yes")
								{
									// The message label's object name carries the mode set when
									// the panel opened. "restart" runs Prestage; anything else
									// triggers the ad reward button.
									if (confirmationMessageLabel.gameObject.name == "restart")
									{
										Prestage();
										StartCoroutine("UIPanelAlphaDown", new object[2]
										{
											confirmationPanel,
											-1f
										});
									}
									else
									{
										if (unityAdsButtonCustom != null)
										{
											unityAdsButtonCustom.OnClickSend();
										}
										StartCoroutine("UIPanelAlphaDown", new object[2]
										{
											confirmationPanel,
											-1f
										});
									}
								}
								else if (responce[i].collider.gameObject.name == "no")
								{
									StartCoroutine("UIPanelAlphaDown", new object[2]
									{
										confirmationPanel,
										-1f
									});
								}
							}
							else if (responce[i].collider.name == "TapAttackErea")
							{
								// The touch effect appears only for touch input. The attack
								// repeats tapCyecleCount times, and tapAttackFlag is raised.
								if (Input.touchCount > 0)
								{
									Touch touch = Input.GetTouch(0);
									Vector2 touchPoiont = touch.position;
									Vector3 cratePoint = NGUICamera.ScreenToWorldPoint(new Vector3(touchPoiont.x, touchPoiont.y, 0f));
									UnityEngine.Object.Instantiate(touchEffectPrefab, cratePoint, Quaternion.identity);
								}
								battleManager.PlayerAttackMotionPlay();
								int attackCount = int.Parse(tapCyecleCount.ToString());
								for (int j = 0; j < attackCount; j++)
								{
									TapAttack(BigInteger.One, 1f);
								}
								effectManager.PlayerAttackEffectCreate(battleManager.ReturnPlayerSpritePosi());
								soundManager.SEPlay((int)SEType.tapAttack);
								achieveVaule[(int)AchieveType.totalTapCount] += BigInteger.One;
								achieveManager.TextUpdate((int)AchieveType.totalTapCount);
								tapAttackFlag = true;
							}
						}
					}
				}
				// Every new press resets the hold timing, so the repeat interval starts again from
				// its default.
				inputingTime = 0f;
				renzokuLevelUpIntervalNow = 0f;
				renzokuLevelUpInterval = renzokuLevelUpIntervaldefault;
			}
		}
		// While the mouse button is held or released this frame, looks for the menu area under the
		// pointer; holding repeats level-ups only there.
		if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
		{
			Vector3 squareScreenPos = NGUICamera.WorldToScreenPoint(transform.position);
			float x = Input.mousePosition.x;
			float y = Input.mousePosition.y;
			Vector3 checkPointVector = NGUICamera.ScreenToWorldPoint(new Vector3(x, y, squareScreenPos.z));
			Vector2 checkPoint = new Vector2(checkPointVector.x, checkPointVector.y);
			RaycastHit2D[] responce = Physics2D.RaycastAll(checkPoint, -Vector2.up, 0.1f);
			if (responce != null)
			{
				for (int k = 0; k < responce.Length; k++)
				{
					if (responce[k].collider && responce[k].collider.name == "TapMunuErea")
					{
						isTapBan = true;
						break;
					}
				}
			}
		}
		// Worked timing: intervals run about 0.3, 0.27, 0.24, 0.21, 0.18, then 0.15. At 0.15 the
		// interval is below 0.16 and stops shrinking, so holding settles at about one level-up
		// every 0.15 s.
		if (isTapBan && (Input.GetMouseButton(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary)))
		{
			float deltaTime = Time.deltaTime;
			inputingTime += deltaTime;
			if (inputingTime > renzokuLevelUpStartTime)
			{
				renzokuLevelUpIntervalNow += deltaTime;
				if (renzokuLevelUpIntervalNow > renzokuLevelUpInterval)
				{
					renzokuLevelUpIntervalNow = 0f;
					LevelUpEvents();
					if (renzokuLevelUpInterval > renzokuLevelUpIntervalMini)
					{
						renzokuLevelUpInterval -= 0.03f;
					}
				}
			}
		}
		// Releasing over the menu area fires one more level-up, so a short tap there levels up
		// once.
		if (isTapBan && !TouchBanFlag && (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled))))
		{
			LevelUpEvents();
		}
	}

	/// <summary>
	/// Casts a 3D ray from the NGUI camera through the first touch, or through the mouse when there
	/// is no touch, and acts by tag on every hit on layer 9. Each hit along the ray is handled, so
	/// stacked buttons on that layer all fire.
	/// </summary>
	private void LevelUpEvents()
	{
		Ray ray;
		if (Input.touchCount > 0)
		{
			ray = NGUICamera.ScreenPointToRay(Input.GetTouch(0).position);
		}
		else
		{
			ray = NGUICamera.ScreenPointToRay(Input.mousePosition);
		}
		RaycastHit[] hits = Physics.RaycastAll(ray);
		if (hits != null)
		{
			for (int i = 0; i < hits.Length; i++)
			{
				if (hits[i].collider.gameObject.layer == 9)
				{
					if (hits[i].collider.tag == "statusUp")
					{
						PlayerSkillUpButton(hits[i].collider.gameObject);
					}
					else if (hits[i].collider.tag == "helperUp")
					{
						HelperLevelUpButton(hits[i].collider.gameObject);
					}
					else if (hits[i].collider.tag == "achieve")
					{
						AchieveLevelUpButton(hits[i].collider.gameObject);
					}
					else if (hits[i].collider.tag == "cooking")
					{
						CookingCreateButton(hits[i].collider.gameObject);
					}
					else if (hits[i].collider.tag == "crystal")
					{
						// A crystal-tagged hit must carry BillingControllerCustom; its purchase is
						// started from here.
						BillingControllerCustom bcc = hits[i].collider.GetComponent<BillingControllerCustom>();
						bcc.OnClickExecuteSend();
					}
					else
					{
						Debug.Log("unkoen hit : " + hits[i].collider.tag);
					}
				}
			}
		}
	}

	/// <summary>
	/// Ticks once a second through InvokeRepeating. It advances skill timers and cooking by one
	/// second, sets the displayed player DPS to the tap damage dealt in the last second, and rolls
	/// for a fairy.
	/// </summary>
	private void OneSecondCounter()
	{
		PlayerSkillReciverDown(1);
		// nowOneTimeTapDMG collects TapAttack damage. It is copied and cleared each tick, so Dps
		// shows the damage of the last second.
		if (player.nowOneTimeTapDMG == BigInteger.Zero)
		{
			player.Dps = BigInteger.Zero;
		}
		else
		{
			player.Dps = player.nowOneTimeTapDMG;
			player.nowOneTimeTapDMG = BigInteger.Zero;
		}
		skillManager.DPSInfoRewrite(player);
		cookingManager.CookingTimeDown(1);
		fairyCreateTimeNow++;
		// Every 80 s from stage index 10 up, a roll of 0 to 100 below the current chance spawns a
		// fairy and halves the chance: 70, 35, 17, 8 and so on. A failed roll restores 70.
		if (fairyCreateTimeNow >= fairyCreateTime)
		{
			fairyCreateTimeNow = 0;
			if (nowStageNum >= fairyUnlockStageNum)
			{
				int r = UnityEngine.Random.Range(0, 101);
				if (r < fairyCreateNowV)
				{
					fairyCreateNowV /= 2;
					FairyCreate(new Vector3(-281f, -29f, 0f), false);
				}
				else
				{
					fairyCreateNowV = fairyCreateDefaultV;
				}
			}
		}
	}

	/// <summary>
	/// Spawns a treasure under GamePanel at the given local position, at scale 13. Paid ones,
	/// bought with crystals, are set to rotate, die on their own and pay out as paid treasure.
	/// </summary>
	private void FairyCreate(Vector3 localPosition, bool crystalPayTreasure)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(treasurePrefab, Vector3.zero, Quaternion.identity);
		gameObject.SetActive(true);
		gameObject.transform.parent = GamePanel.transform;
		gameObject.transform.localPosition = localPosition;
		gameObject.transform.localScale = new Vector3(13f, 13f, 13f);
		if (crystalPayTreasure)
		{
			TreasureMonster component = gameObject.GetComponent<TreasureMonster>();
			if (component)
			{
				component.startRotate = true;
				component.autoDeath = true;
				component.crystalPayTreasure = true;
			}
		}
	}

	/// <summary>
	/// Spawns countMax paid treasures, one every 0.7 s, the first after a 0.7 s wait.
	/// </summary>
	private IEnumerator FairyCreateCycle(int countMax)
	{
		int count = 0;
		while (true)
		{
			yield return new WaitForSeconds(0.7f);
			FairyCreate(new Vector3(281f, -45f, 0f), true);
			count++;
			if (count >= countMax)
			{
				yield break;
			}
		}
	}

	/// <summary>
	/// Sums the dps of helpers above level 0. The record check runs on the running total, so a new
	/// high ends as the full sum. Each new high restarts a 10 s delayed send, so only a value that
	/// stays unchanged for 10 s is reported.
	/// </summary>
	private void HelperDpsSumSet()
	{
		helperDpsSum = BigInteger.Zero;
		for (int i = 0; i < playerHelper.Length; i++)
		{
			if (playerHelper[i].level > 0)
			{
				helperDpsSum += playerHelper[i].dps;
				if (helperDpsSum > heightHelperDps)
				{
					heightHelperDps = helperDpsSum;
					StopCoroutine("TenTimeDelayHelperDpsDateSend");
					StartCoroutine("TenTimeDelayHelperDpsDateSend");
				}
			}
		}
	}

	/// <summary>
	/// After the 10 s wait, reports the highest helper DPS as leading digits and a NumberUnit.
	/// Restarting the coroutine by name cancels an earlier pending send.
	/// </summary>
	private IEnumerator TenTimeDelayHelperDpsDateSend()
	{
		yield return new WaitForSeconds(10f);
		Debug.Log("height helper dps =" + heightHelperDps);
		NumberUnit dight = BigIntegerToNumberUnit(heightHelperDps);
		int value = BigIntegerToIntInteger(heightHelperDps);
		Service.UpdateDamagePerSecond(value, dight);
		Debug.Log("UpdateDamagePerSecond" + value + "/" + dight);
	}

	private IEnumerator TenTimeDelayPlayerOtdDateSend()
	{
		yield return new WaitForSeconds(10f);
		Debug.Log("height player oneTapDamage =" + heightTapDamege);
		NumberUnit dight = BigIntegerToNumberUnit(heightTapDamege);
		int value = BigIntegerToIntInteger(heightTapDamege);
		Service.UpdateTapDamage(value, dight);
		Debug.Log("UpdateTapDamage" + value + "/" + dight);
	}

	/// <summary>
	/// Sends held money to Cross.Service only when it beats the stored record; this is called on
	/// pause and quit.
	/// </summary>
	private void HeightHaveMoneyDataServerSend()
	{
		if (money > heightHaveMoney)
		{
			heightHaveMoney = money;
			int value = BigIntegerToIntInteger(heightHaveMoney);
			NumberUnit dight = BigIntegerToNumberUnit(heightHaveMoney);
			Service.UpdateCoin(value, dight);
			Debug.Log("UpdateCoin" + value + "/" + dight);
		}
	}

	/// <summary>
	/// Formats seconds as h:mm:ss or mm:ss. 3725 gives 1:02:05 in the long form and 02:05 in the
	/// short form, which drops whole hours.
	/// </summary>
	public string TimeFormatChenge(int time, bool longPrint)
	{
		if (longPrint)
		{
			return $"{time / 3600:0}:{time / 60 % 60:00}:{time % 60:00}";
		}
		return $"{time / 60 % 60:00}:{time % 60:00}";
	}

	/// <summary>
	/// Applies downPoint seconds to each skill timer in turn.
	/// </summary>
	private void PlayerSkillReciverDown(int downPoint)
	{
		for (int i = 0; i < player.playerSkills.Length; i++)
		{
			PlayerSkillReciverDown(downPoint, i);
		}
	}

	/// <summary>
	/// Shakes GamePanel along local y with iTween. After 1.1 times the shake time, once the shake
	/// is over, puts it back at (0, 0, 1).
	/// </summary>
	public void GamePanelShake(float y, float time)
	{
		iTween.ShakePosition(GamePanel.gameObject, iTween.Hash("y", y, "time", time, "islocal", true));
		Invoke("GamePanelShakeEndPosiReset", time * 1.1f);
	}

	private void GamePanelShakeEndPosiReset()
	{
		GamePanel.transform.localPosition = new Vector3(0f, 0f, 1f);
		Debug.Log("GamePanel.transform.localPosition = " + GamePanel.transform.localPosition);
	}

	/// <summary>
	/// Each skill is in one of two timed phases. While cooling down, revivalTime drops by downPoint
	/// and may go below 0; reaching 0 or less makes the icon usable. While active, effectiveTime
	/// drops by 1 per call whatever downPoint is, and when it ends the cooldown starts at
	/// revivalTimeMax. A skill in neither phase is left alone.
	/// </summary>
	private void PlayerSkillReciverDown(int downPoint, int i)
	{
		if (player.playerSkills[i].revivalTime > 0)
		{
			player.playerSkills[i].revivalTime -= downPoint;
			skillManager.PlayerRevivalTimeLabelUpdate(i, player.playerSkills[i].revivalTime, player.playerSkills[i].revivalTimeMax, Color.gray);
			if (player.playerSkills[i].revivalTime <= 0)
			{
				skillManager.SkillUseIconColorChenge(i, true);
			}
		}
		else if (player.playerSkills[i].effectiveTime > 0)
		{
			player.playerSkills[i].effectiveTime--;
			skillManager.PlayerRevivalTimeLabelUpdate(i, player.playerSkills[i].effectiveTime, player.playerSkills[i].effectiveTimeMax, Color.yellow);
			if (player.playerSkills[i].effectiveTime <= 0)
			{
				player.playerSkills[i].revivalTime = player.playerSkills[i].revivalTimeMax;
				skillManager.PlayerRevivalTimeLabelUpdate(i, player.playerSkills[i].revivalTime, player.playerSkills[i].revivalTimeMax, Color.gray);
				skillManager.SkillUseIconColorChenge(i, false);
			}
		}
	}

	/// <summary>
	/// Starts the restart sequence as a coroutine.
	/// </summary>
	private void Prestage()
	{
		StartCoroutine("PrestageProcessing");
	}

	/// <summary>
	/// Restart. It resets the stage, enemy scaling, player, skills, helpers and the PowCalculation
	/// cache, and counts the restart. It then waits 4 s under the restart panel, clears treasures
	/// and money, saves, redisplays, waits 3 s more and reloads scene 0. Crystals, achievement
	/// levels, materials and cooking are not reset here, so they carry over through the save.
	/// </summary>
	private IEnumerator PrestageProcessing()
	{
		settingManager.DisplayFreeze(false);
		UIPanelActiveChenge(true, prestagePanel);
		effectManager.stopEffect = true;
		nowStageNum = 0;
		stageProgressCount = 0;
		overStageProgressCounting = false;
		// Enemy HP 28 and drop 1 are the starting values that EnemyDead grows these fields from.
		battleManager.setEnemyHP = new BigInteger(28);
		battleManager.setEnemyDropMoney = new BigInteger(1);
		player.level = 1;
		player.LevelUpCost = player.costInitials;
		player.OnetapDamege = player.attackInitials;
		for (int i = 0; i < player.playerSkills.Length; i++)
		{
			player.playerSkills[i].level = 0;
			player.playerSkills[i].levelUpMoneyValue = player.playerSkills[i].levelUpMoneyValueInitials;
			player.playerSkills[i].effectiveTime = 0;
			player.playerSkills[i].unlocked = false;
			player.playerSkills[i].value = BigInteger.Zero;
		}
		for (int i = 0; i < playerHelper.Length; i++)
		{
			playerHelper[i].level = 0;
			playerHelper[i].dps = playerHelper[i].attackInitials;
			playerHelper[i].LevelUpCostValue = playerHelper[i].costInitials;
			playerHelper[i].NextLevelUpAttackValue = BigInteger.Zero;
			playerHelper[i].NextLevelUpCostValue = BigInteger.Zero;
			playerHelper[i].TreasurePowerUpValue = new BigInteger(0);
		}
		// Clearing the cache makes PowCalculation start again from level 1 for every slot.
		for (int i = 0; i < (int)PowType.Length; i++)
		{
			NowPowData[i] = BigInteger.Zero;
			PowDataLevel[i] = 0;
		}
		achieveVaule[(int)AchieveType.totalRestart] += BigInteger.One;
		helperUnlockCount = 0;
		player.UnlockSkillCount = 0;
		skillManager.ButtonSpriteColorChenge(player, money);
		helperManager.ButtonSpriteColorChenge(helperUnlockCount, playerHelper, money);
		for (int i = 0; i < MenuIconNewLabel.Length; i++)
		{
			MenuIconNewLabelFlag[i] = false;
		}
		IconNewLabelUpdata();
		// Stops the helper attack coroutine on helperAttackManager by name, then starts it again
		// with the reset helpers.
		helperAttackManager.StopCoroutine("HelperAttack");
		helperAttackManager.HelperAttackStart(playerHelper);
		for (int i = 0; i < skillManager.skillTime.Length; i++)
		{
			skillManager.skillTime[i] = 0f;
		}
		yield return new WaitForSeconds(4f);
		GameObject[] treasures = GameObject.FindGameObjectsWithTag("treasure");
		for (int i = 0; i < treasures.Length; i++)
		{
			UnityEngine.Object.Destroy(treasures[i]);
		}
		money = BigInteger.Zero;
		MoneyLabelRewrite();
		int value = int.Parse(achieveVaule[(int)AchieveType.totalRestart].ToString());
		Service.UpdateRestart(value);
		Debug.Log("UpdateRestart : " + value);
		// The reset state is saved before the scene reload, and the reload reads it back from
		// SQLite.
		GameDataSendDatabase();
		Redisplay();
		yield return new WaitForSeconds(3f);
		StartCoroutine("UIPanelAlphaDown", new object[2]
		{
			prestagePanel,
			-1f
		});
		effectManager.stopEffect = false;
		settingManager.DisplayFreeze(true);
		Application.LoadLevel(0);
	}

	/// <summary>
	/// One tap hit, dealing tapDamage × strongth. A roll of 0 to 100 below the crit rate plus the
	/// cooking bonus multiplies strongth by criticalDamegeRate × cook value / 100, enlarges the
	/// text and shakes the panel; rate 10 and cook 100 make a ×10 hit. The damage also goes into
	/// nowOneTimeTapDMG for the per-second display.
	/// </summary>
	public void TapAttack(BigInteger strongth, float textScale)
	{
		int value = UnityEngine.Random.Range(0, 101);
		if (value < player.criticalAttackRate + cookingManager.cooks[(int)CookingEffectType.criticalRateUp].effectValue)
		{
			// The percentage is divided before strongth is multiplied, so fractions are lost: rate
			// 3 and cook 150 give 450 / 100 = 4.
			strongth *= player.criticalDamegeRate * new BigInteger(cookingManager.cooks[(int)CookingEffectType.criticalDamageUp].effectValue) / new BigInteger(100);
			textScale *= 1.5f;
			GamePanelShake(10f, 0.2f);
		}
		BigInteger attackValue = tapDamage * strongth;
		player.nowOneTimeTapDMG += attackValue;
		Attack(attackValue, textScale, true);
	}

	/// <summary>
	/// Helper damage scaled by three percentages: all damage, helper damage and the cooking
	/// all-damage bonus. At 100 each, the product is 1000000 and the damage is unchanged;
	/// allDamageMagnification 200 doubles it. No damage text is made.
	/// </summary>
	public void HelperAttack(BigInteger strongth, float textScale)
	{
		Attack(strongth * allDamageMagnification * helperDamageMagnification * new BigInteger(cookingManager.cooks[(int)CookingEffectType.allDamageUp].effectValue) / new BigInteger(1000000), textScale, false);
	}

	private void Attack(BigInteger damegePoint, float textScale, bool damegeTextCreate)
	{
		battleManager.Attack(damegePoint, textScale, damegeTextCreate);
	}

	/// <summary>
	/// Picks and sets the next enemy. The boss comes once progress reaches the stage length, unless
	/// overStageProgressCounting holds it back; it sets the boss flag, changes the button to
	/// RETREAT and uses the stage's enemyStrength. Otherwise, from stage index 20 a rare enemy may
	/// appear, and if not, one of the stage's five ids is drawn.
	/// </summary>
	private void DecideNextEnemy()
	{
		int num = 0;
		if (!overStageProgressCounting && stageProgressCount >= stages[nowStageNum].length)
		{
			num = stages[nowStageNum].encountBossId;
			bossBattleFlag = true;
			stageProgressLabel.text = stages[nowStageNum].length + "/" + stages[nowStageNum].length;
			TryBossButtonObje.SetActive(true);
			TryBossButtonLabel.text = "RETREAT";
			SlideFedeTextScript.OneAtTimeSliderText("BOSS", new Vector3(0f, 124f, 0f), new Vector3(90f, 90f, 1f), 65f);
			battleManager.NewEnemySet(enemys[num], stages[nowStageNum].enemyStrength, bossBattleFlag);
		}
		else
		{
			bool rare = false;
			if (nowStageNum >= 20)
			{
				int rareBrush = UnityEngine.Random.Range(0, 101);
				if (rareBrush <= RareEnemyDefaultEncountV + cookingManager.cooks[(int)CookingEffectType.rareEnemyEncountUp].effectValue)
				{
					rare = true;
					battleManager.NewEnemySet(enemys[RareEnemyId], new BigInteger(1), bossBattleFlag);
					num = RareEnemyId;
					Debug.Log("Rare Ennemy Encount");
				}
			}
			if (!rare)
			{
				num = stages[nowStageNum].encountEnemyId[UnityEngine.Random.Range(0, 5)];
				// Rerolls until the id differs from the last enemy, so at least one of the stage's
				// five ids has to differ from it or this loop never ends.
				while (num == beforeEnemyId)
				{
					num = stages[nowStageNum].encountEnemyId[UnityEngine.Random.Range(0, 5)];
				}
				battleManager.NewEnemySet(enemys[num], new BigInteger(1), bossBattleFlag);
			}
		}
		beforeEnemyId = num;
	}

	/// <summary>
	/// Credits a kill. A boss drops materials and scaled coins and advances the stage, with
	/// records, background moves and reports; a normal enemy adds progress. Both then apply cooking
	/// and magnification to the coins, with 10% off from stage index 100. They update kill counts
	/// and the progress label, choose the next enemy and split the coins. Worked normal kill: drop
	/// 40 at 100% bonuses gives 3 coins of 13.
	/// </summary>
	public void EnemyDead(Enemy deadEnemy)
	{
		BigInteger dropMoney = new BigInteger(0);
		int moneyParts = 5;
		if (bossBattleFlag)
		{
			if (stages[nowStageNum].materialId >= 0)
			{
				int material = stages[nowStageNum].materialId;
				Debug.Log("DropMaterial" + material);
				int resultMaterialValue = 1;
				// After a restart, extra materials are (highest stage / 10 − 5) ^ 1.03, rounded,
				// and only results of at least 1 are added. Highest stage 120 gives 7 ^ 1.03 ≈
				// 7.4, so 7 extra and 8 in all, before the cooking MaterialDropUp multiplier.
				if (achieveVaule[(int)AchieveType.totalRestart] > BigInteger.Zero)
				{
					int heightestStage = int.Parse(achieveVaule[(int)AchieveType.heightestStage].ToString());
					int restartPlus = (int)Math.Round(Math.Pow(heightestStage / 10 - 5, 1.03));
					Debug.Log("restart rate " + restartPlus);
					if (restartPlus >= 1)
					{
						resultMaterialValue += restartPlus;
					}
				}
				resultMaterialValue *= cookingManager.cooks[(int)CookingEffectType.MaterialDropUp].effectValue;
				for (int j = 0; j < resultMaterialValue; j++)
				{
					GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(sozaiPrefab, Vector3.zero, Quaternion.identity);
					gameObject.transform.parent = GamePanel.transform;
					gameObject.transform.localScale = Vector3.one;
					gameObject.transform.position = battleManager.ReturnEnemyPosi();
					gameObject.SendMessage("PopDrop", material);
				}
			}
			// Boss coins are base drop × stage enemyStrength / 100 × boss-coin cooking value /
			// 100. Small drops are split into fewer coins: under 5 gives 2 coins, under 10 gives
			// 3, otherwise 5.
			dropMoney = battleManager.setEnemyDropMoney * stages[nowStageNum].enemyStrength / new BigInteger(100);
			dropMoney = dropMoney * new BigInteger(cookingManager.cooks[(int)CookingEffectType.bossCoinVaule].effectValue) / new BigInteger(100);
			if (dropMoney < new BigInteger(5))
			{
				moneyParts = 2;
			}
			else if (dropMoney < new BigInteger(10))
			{
				moneyParts = 3;
			}
			else
			{
				moneyParts = 5;
			}
			bossBattleFlag = false;
			TryBossButtonObje.SetActive(false);
			// On the last stage the stage does not advance. The label switches to its last-stage
			// text and further bosses are held back.
			if (nowStageNum + 1 >= stages.Length)
			{
				PrintStageNumber(9999999);
				overStageProgressCounting = true;
			}
			else
			{
				nowStageNum++;
				PrintStageNumber(stages[nowStageNum].id);
				stageProgressCount = 0;
				overStageProgressCounting = false;
				// The new HP replaces the old one, while the drop value grows by an increment.
				battleManager.setEnemyHP = battleManager.EnemyHPDecide();
				battleManager.setEnemyDropMoney += battleManager.EnemyDropMoneyDecide();
				// heightestStage is stored 1-based, so reaching index 4 records stage 5.
				if (achieveVaule[(int)AchieveType.heightestStage] < new BigInteger(nowStageNum + 1))
				{
					achieveVaule[(int)AchieveType.heightestStage] = new BigInteger(nowStageNum + 1);
					achieveManager.TextUpdate((int)AchieveType.heightestStage);
					Service.UpdateStage(nowStageNum + 1);
					Debug.Log("UpdateStage" + (nowStageNum + 1));
				}
				achieveVaule[(int)AchieveType.totalStageCount] += BigInteger.One;
				achieveManager.TextUpdate((int)AchieveType.totalStageCount);
				// The background moves every fifth stage index.
				if (nowStageNum % 5 == 0)
				{
					GameBackGroundMove();
				}
				// If the crystal menu is open, its coin offer (5000 × base drop) is refreshed for
				// the new base drop. The label is looked up by name when it is not assigned.
				if (nowMenuPanelNum == (int)MenuIcon.buyCrystal)
				{
					if (crystalPayGetManeyLabel == null)
					{
						GameObject gameObject = GameObject.Find("crystalPayGetManeyLabel");
						if (gameObject)
						{
							crystalPayGetManeyLabel = gameObject.GetComponent<UILabel>();
						}
					}
					if (crystalPayGetManeyLabel != null)
					{
						crystalPayGetManeyLabel.text = ChengeDigitM(battleManager.setEnemyDropMoney * new BigInteger(5000));
					}
				}
			}
			// After each boss kill that leaves nowStageNum divisible by 10, reports to
			// AAAAAA.Stage10Finish. The report carries the number of helpers above level 0, plus
			// money, helper DPS and tap damage as digit and unit pairs.
			if (nowStageNum % 10 == 0)
			{
				int playerHelperLevelNumMax = 0;
				for (int i = 0; i < playerHelper.Length; i++)
				{
					if (playerHelper[i].level > 0)
					{
						playerHelperLevelNumMax++;
					}
				}
				AAAAAA.Stage10Finish(CommonHistoryType.Stage10, Utility.GenerateId, null, playerHelperLevelNumMax, BigIntegerToIntInteger(money), (int)BigIntegerToNumberUnit(money), BigIntegerToIntInteger(helperDpsSum), (int)BigIntegerToNumberUnit(helperDpsSum), BigIntegerToIntInteger(player.OnetapDamege), (int)BigIntegerToNumberUnit(player.OnetapDamege), nowStageNum);
			}
		}
		else
		{
			// The rare enemy gives 10 times the base drop, split into 10 coins.
			if (deadEnemy.id == RareEnemyId)
			{
				dropMoney = battleManager.setEnemyDropMoney * new BigInteger(10);
				moneyParts = 10;
			}
			else
			{
				dropMoney = battleManager.setEnemyDropMoney;
				if (dropMoney < new BigInteger(10))
				{
					moneyParts = 1;
				}
				else
				{
					moneyParts = 3;
				}
			}
			// Progress keeps counting past the stage length, but totalStageCount only counts kills
			// within it.
			stageProgressCount++;
			if (stageProgressCount <= stages[nowStageNum].length)
			{
				achieveVaule[(int)AchieveType.totalStageCount] += BigInteger.One;
				achieveManager.TextUpdate((int)AchieveType.totalStageCount);
			}
		}
		dropMoney = dropMoney * new BigInteger(cookingManager.cooks[(int)CookingEffectType.getCoinVaule].effectValue) / new BigInteger(100);
		dropMoney = dropMoney * dropMoneyMagnification / new BigInteger(100);
		if (nowStageNum >= 100)
		{
			dropMoney = dropMoney * new BigInteger(90) / new BigInteger(100);
		}
		achieveVaule[(int)AchieveType.totalEnemyKill] += BigInteger.One;
		achieveManager.TextUpdate((int)AchieveType.totalEnemyKill);
		// The label never shows more than the stage length.
		if (stageProgressCount <= stages[nowStageNum].length)
		{
			stageProgressLabel.text = stageProgressCount + "/" + stages[nowStageNum].length;
		}
		else
		{
			stageProgressLabel.text = stages[nowStageNum].length + "/" + stages[nowStageNum].length;
		}
		DecideNextEnemy();
		// Integer split: each coin is worth dropMoney / moneyParts, so 23 over 3 coins pays 7
		// each, 21 in all.
		BigInteger oneCointVaule = dropMoney / new BigInteger(moneyParts);
		CoinCreate(new BigInteger(moneyParts), oneCointVaule, battleManager.ReturnEnemyPosi(), "PopDrop");
	}

	public void EnemyDeadEffectCreate()
	{
		Vector3 position = battleManager.ReturnEnemyPosi();
		position.y -= 0.25f;
		effectManager.EnemyDeadEffectCreate(position);
	}

	/// <summary>
	/// Called on a menu switch with the new and previous MenuIcon index. Opening the crystal menu
	/// shows the crystal panel and the coin offer, and leaving it fades the panel. Leaving the
	/// skill menu hides one skill "new" label and refreshes the skill icon flag.
	/// </summary>
	public void MunuPanelChengeCall(int chengeNum, int backNum)
	{
		if (chengeNum == (int)MenuIcon.buyCrystal)
		{
			if (crystalPayGetManeyLabel == null)
			{
				GameObject gameObject = GameObject.Find("crystalPayGetManeyLabel");
				if (gameObject)
				{
					crystalPayGetManeyLabel = gameObject.GetComponent<UILabel>();
				}
			}
			if (crystalPayGetManeyLabel != null)
			{
				crystalPayGetManeyLabel.text = ChengeDigitM(battleManager.setEnemyDropMoney * new BigInteger(5000));
			}
			crystalLabel.text = crystal.ToString();
			UIPanelActiveChenge(true, crystalPanel);
		}
		else if (backNum == (int)MenuIcon.buyCrystal)
		{
			StartCoroutine("UIPanelAlphaDownC", new object[2]
			{
				crystalPanel,
				-1f
			});
		}
		if (backNum == (int)MenuIcon.playerSkill && chengeNum != (int)MenuIcon.playerSkill)
		{
			NewLabelActiveChenge(false, skillManager.NewLabelReturn(7));
			skillManager.prestageNewLabelFlag = true;
			MenuIconNewLabelFlag[(int)MenuIcon.playerSkill] = skillManager.ButtonSpriteColorChenge(player, money);
			IconNewLabelUpdata();
		}
		nowMenuPanelNum = chengeNum;
	}

	/// <summary>
	/// Spawns createCoinNum coins at crePosi with z set to 0, parented to GamePanel, and sends each
	/// the named message with its value. A null or empty name sends nothing. The count is parsed to
	/// int.
	/// </summary>
	private void CoinCreate(BigInteger createCoinNum, BigInteger oneCointVaule, Vector3 crePosi, string messageMethoName)
	{
		int Coincreatenum = int.Parse(createCoinNum.ToString());
		for (int i = 0; i < Coincreatenum; i++)
		{
			crePosi.z = 0f;
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(coinPrefab, Vector3.zero, Quaternion.identity);
			gameObject.transform.parent = GamePanel.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.position = crePosi;
			if (messageMethoName != null && messageMethoName != string.Empty)
			{
				gameObject.SendMessage(messageMethoName, oneCointVaule);
			}
		}
	}

	/// <summary>
	/// Reward for a dead treasure. A paid one always gives 10 coins of 50 × base drop. A free one
	/// rolls 0 to 100: up to 40 gives 10 coins of base drop, 41–55 offers 50 × base drop in coins
	/// for an ad, 56–70 offers 5 crystals for an ad, and 71–100 tries to boost a helper. Every
	/// treasure counts toward totalFairyGet.
	/// </summary>
	public void TreasureDeathEffect(Vector3 position, bool crystalPayTreasure)
	{
		if (crystalPayTreasure)
		{
			CoinCreate(new BigInteger(10), battleManager.setEnemyDropMoney * new BigInteger(50), position, "HasteLerp");
		}
		else
		{
			int lottery = UnityEngine.Random.Range(0, 101);
			if (lottery <= 40)
			{
				TreasureCoinCreate(position, 1);
			}
			else if (lottery <= 55)
			{
				UIPanelActiveChenge(true, confirmationPanel);
				BigInteger kotei = battleManager.setEnemyDropMoney * new BigInteger(50);
				string setString = ChengeDigitM(kotei);
				// The label object's name records what the ad offer is for; Update's yes branch
				// checks it only for "restart".
				confirmationMessageLabel.gameObject.name = "coin";
				if (settingManager.SettingOn[(int)SettingType.Language])
				{
					confirmationMessageLabel.text = "広告を見て" + setString + "コインを\n獲得しますか？";
				}
				else
				{
					confirmationMessageLabel.text = "Do you want to win the" + setString + "Coin \nto see the ad?";
				}
				confirmationPanel.gameObject.name = "0";
				if (unityAdsButtonCustom == null)
				{
					GameObject gameObject = GameObject.Find("yes");
					if (gameObject)
					{
						unityAdsButtonCustom = gameObject.GetComponent<UnityAdsButtonCustom>();
					}
				}
				if (unityAdsButtonCustom)
				{
					unityAdsButtonCustom.presentType = UnityAdsButtonCustom.PresentType.Money;
				}
			}
			else if (lottery <= 70)
			{
				UIPanelActiveChenge(true, confirmationPanel);
				BigInteger kotei = new BigInteger(5);
				string setString = kotei.ToString();
				confirmationMessageLabel.gameObject.name = "crystal";
				if (settingManager.SettingOn[(int)SettingType.Language])
				{
					confirmationMessageLabel.text = "広告を見て" + setString + "クリスタルを\n獲得しますか？";
				}
				else
				{
					confirmationMessageLabel.text = "Do you want to win the" + setString + "Crystal \nto see the ad?";
				}
				confirmationPanel.gameObject.name = "0";
				if (unityAdsButtonCustom == null)
				{
					GameObject gameObject = GameObject.Find("yes");
					if (gameObject)
					{
						unityAdsButtonCustom = gameObject.GetComponent<UnityAdsButtonCustom>();
					}
				}
				if (unityAdsButtonCustom)
				{
					unityAdsButtonCustom.presentType = UnityAdsButtonCustom.PresentType.Crystal;
				}
			}
			else
			{
				// Makes up to ten random picks for a levelled helper with no boost running; if
				// none is found, the reward falls back to coins.
				int count = 0;
				int slect = -1;
				while (count < 10)
				{
					count++;
					int i = UnityEngine.Random.Range(0, playerHelper.Length);
					if (playerHelper[i].level > 0 && playerHelper[i].TreasurePowerUpValue == new BigInteger(0))
					{
						slect = i;
						break;
					}
				}
				if (slect == -1)
				{
					TreasureCoinCreate(position, 1);
				}
				else
				{
					Debug.Log("hit helper id = " + slect);
					GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(treasureToHelperEffect, position, Quaternion.identity);
					gameObject.transform.parent = GamePanel.transform;
					gameObject.transform.localScale = Vector3.one;
					// The effect flies to the helper over 3 s, the same wait TreasureHelperPowerUp
					// uses before applying the boost.
					iTween.MoveTo(gameObject, helperAttackManager.HelperPositionRetuen(slect), 3f);
					UnityEngine.Object.Destroy(gameObject, 3f);
					StartCoroutine("TreasureHelperPowerUp", slect);
				}
			}
		}
		achieveVaule[(int)AchieveType.totalFairyGet] += BigInteger.One;
		achieveManager.TextUpdate((int)AchieveType.totalFairyGet);
	}

	/// <summary>
	/// After 3 s, sets the hit helper's TreasurePowerUpValue to 20% of the highest DPS among
	/// levelled helpers; 20% of 5000 is 1000. It then refreshes the helper's attack and info, shows
	/// a glow for 15 s and schedules the expiry 15 s later.
	/// </summary>
	private IEnumerator TreasureHelperPowerUp(int hitId)
	{
		yield return new WaitForSeconds(3f);
		BigInteger maxHelperDps = new BigInteger(0);
		for (int i = 0; i < playerHelper.Length; i++)
		{
			if (playerHelper[i].level > 0 && playerHelper[i].dps > maxHelperDps)
			{
				maxHelperDps = playerHelper[i].dps;
			}
		}
		if (maxHelperDps == new BigInteger(0))
		{
			StopCoroutine("TreasureHelperPowerUp");
		}
		playerHelper[hitId].TreasurePowerUpValue = maxHelperDps * new BigInteger(20) / new BigInteger(100);
		Debug.Log("playerhelperTreasurePowerUpValue = " + playerHelper[hitId].TreasurePowerUpValue);
		helperManager.HelperDpsToAttackPoint(playerHelper[hitId]);
		StartCoroutine("TreasureEffectPowerUpHelperExpire", hitId);
		helperManager.HelperInfoRewrite(helperUnlockCount, playerHelper, hitId);
		GameObject cre = (GameObject)UnityEngine.Object.Instantiate(treasurePowerUpingGlowEffect, helperAttackManager.HelperPositionRetuen(hitId), Quaternion.identity);
		cre.transform.parent = GamePanel.transform;
		cre.transform.localScale = Vector3.one;
		UnityEngine.Object.Destroy(cre, 15f);
	}

	/// <summary>
	/// Clears the boost after 15 s and refreshes the helper's attack and info.
	/// </summary>
	private IEnumerator TreasureEffectPowerUpHelperExpire(int id)
	{
		yield return new WaitForSeconds(15f);
		playerHelper[id].TreasurePowerUpValue = new BigInteger(0);
		helperManager.HelperDpsToAttackPoint(playerHelper[id]);
		helperManager.HelperInfoRewrite(helperUnlockCount, playerHelper, id);
	}

	/// <summary>
	/// Spawns ten coins, each worth base drop × rate, and remembers where they appeared in
	/// treasureCoinCreatePosiBack.
	/// </summary>
	public void TreasureCoinCreate(Vector3 position, int rate)
	{
		int createCoinNum = 10;
		CoinCreate(new BigInteger(createCoinNum), battleManager.setEnemyDropMoney * new BigInteger(rate), position, "HasteLerp");
		treasureCoinCreatePosiBack = position;
	}

	/// <summary>
	/// Adds coins, then refreshes the money label and the button colors of both panels.
	/// </summary>
	public void GetMoney(BigInteger getMoney)
	{
		money += getMoney;
		MoneyLabelRewrite();
		skillManager.ButtonSpriteColorChenge(player, money);
		helperManager.ButtonSpriteColorChenge(helperUnlockCount, playerHelper, money);
	}

	/// <summary>
	/// Adds to the count of the material with that id and rewrites the cooking info.
	/// </summary>
	public void GetSozai(int getId, int getCount)
	{
		cookingManager.haveSozaiNum[getId] += getCount;
		cookingManager.CookInfoWrite();
	}

	public void DamageTextCreate(object[] tools)
	{
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(damegeTextPrefab.gameObject, Vector3.zero, Quaternion.identity);
		gameObject.SendMessage("MoveText", tools);
	}

	/// <summary>
	/// The value of each coin here is moreStrongth × the current stage's enemyStrength.
	/// </summary>
	public void StageStrongthMoneyCreate(BigInteger createCoinNum, BigInteger moreStrongth, Vector3 crePosi, string messageMethoName)
	{
		CoinCreate(createCoinNum, moreStrongth * stages[nowStageNum].enemyStrength, crePosi, messageMethoName);
	}

	/// <summary>
	/// Ends a boss fight. personally true is a retreat from the boss button and shows nothing;
	/// false shows the timeout message for 1.5 s before it fades. overStageProgressCounting is set,
	/// so DecideNextEnemy returns a normal enemy and the button offers BOSS again.
	/// </summary>
	public void BossTimeOut(bool personally)
	{
		if (!personally)
		{
			if (settingManager.SettingOn[(int)SettingType.Language])
			{
				FailureMessageLabel.text = "一定時間以内にボスを\n倒せませんでした";
			}
			else
			{
				FailureMessageLabel.text = "I did not defeat the boss \nwithin a certain period of time";
			}
			UIPanelActiveChenge(true, FailureMessagePanel);
			StartCoroutine("UIPanelAlphaDown", new object[2]
			{
				FailureMessagePanel,
				1.5f
			});
		}
		bossBattleFlag = false;
		overStageProgressCounting = true;
		TryBossButtonObje.SetActive(true);
		TryBossButtonLabel.text = "BOSS";
		battleManager.EnemyGraficCenterSet();
		DecideNextEnemy();
	}

	/// <summary>
	/// Boss button handler, ignored during an enemy death effect or on the last stage. During a
	/// boss fight it retreats; otherwise it clears the hold so DecideNextEnemy picks the boss,
	/// provided progress has reached the stage length.
	/// </summary>
	private void NGUIButton(GameObject button)
	{
		if (battleManager.enemyDeathEffecting)
		{
			return;
		}
		if (button.name == "TryBossButton" && nowStageNum + 1 < stages.Length)
		{
			if (bossBattleFlag)
			{
				BossTimeOut(true);
				return;
			}
			overStageProgressCounting = false;
			battleManager.EnemyGraficCenterSet();
			DecideNextEnemy();
		}
	}

	/// <summary>
	/// Shows or hides each menu "new" label from MenuIconNewLabelFlag, and the second label too
	/// when that slot has one assigned.
	/// </summary>
	public void IconNewLabelUpdata()
	{
		for (int i = 0; i < MenuIconNewLabel.Length; i++)
		{
			NewLabelActiveChenge(MenuIconNewLabelFlag[i], MenuIconNewLabel[i]);
			if (MenuIconNewLabel_2[i])
			{
				NewLabelActiveChenge(MenuIconNewLabelFlag[i], MenuIconNewLabel_2[i]);
			}
		}
	}

	/// <summary>
	/// Resets font size and scale, and switches the label and its Animation on or off together; the
	/// label's object needs an Animation component.
	/// </summary>
	public void NewLabelActiveChenge(bool setActive, UILabel uilabel)
	{
		uilabel.fontSize = 16;
		uilabel.transform.localScale = Vector3.one;
		uilabel.enabled = setActive;
		uilabel.gameObject.GetComponent<Animation>().enabled = setActive;
	}

	/// <summary>
	/// Buttons named by a number are skills. Number 6 never levels and instead opens the restart
	/// confirmation once skill 6 is unlocked; the others level up through PlayerSkillUp, which
	/// takes money by ref. The button named PlayerLevelUpButton levels the player, may unlock the
	/// next skill and helpers, and can raise the tap damage record.
	/// </summary>
	private void PlayerSkillUpButton(GameObject button)
	{
		int buttonId = 0;
		if (int.TryParse(button.name, out buttonId))
		{
			if (buttonId == 6)
			{
				if (player.playerSkills[6].unlocked)
				{
					UIPanelActiveChenge(true, confirmationPanel);
					// Naming the label object "restart" is what makes Update's yes button run
					// Prestage.
					confirmationMessageLabel.gameObject.name = "restart";
					if (settingManager.SettingOn[(int)SettingType.Language])
					{
						confirmationMessageLabel.text = "クリスタルとアチーブと料理を\n引き継いでリスタートします。\nよろしいですか？";
					}
					else
					{
						confirmationMessageLabel.text = "You restart to take over \nthe Crystal and Achieve \nand cooking. Are you sure?";
					}
					confirmationPanel.gameObject.name = "restart";
				}
			}
			else if (skillManager.PlayerSkillUp(player.playerSkills[buttonId], ref money))
			{
				MoneyLabelRewrite();
				skillManager.PlayerSkillInfoRewrite(player, player.playerSkills);
				// A skill that reaches level 1 gets its invocation button enabled.
				if (player.playerSkills[buttonId].level == 1)
				{
					skillManager.PlayerSkillInvaButtonActive(player);
				}
				soundManager.SEPlay((int)SEType.levelUp);
				skillManager.ButtonEffect(buttonId + 1);
				Vector3 position = battleManager.ReturnPlayerSpritePosi();
				effectManager.EffectCreate(0, position, 5);
				TapDamegeRecalculation();
				MenuIconNewLabelFlag[(int)MenuIcon.playerSkill] = skillManager.ButtonSpriteColorChenge(player, money);
				helperManager.ButtonSpriteColorChenge(helperUnlockCount, playerHelper, money);
				IconNewLabelUpdata();
			}
		}
		else if (button.name == "PlayerLevelUpButton" && skillManager.PlayerLevelUp(player, ref money))
		{
			skillManager.ButtonEffect(0);
			effectManager.EffectCreate(0, battleManager.ReturnPlayerSpritePosi(), 5);
			if (skillManager.PlayerSkillUnlockCheck(player))
			{
				// The newly unlocked skill is the one at UnlockSkillCount − 1.
				if (player.playerSkills.Length > player.UnlockSkillCount - 1)
				{
					player.playerSkills[player.UnlockSkillCount - 1].unlocked = true;
					skillManager.LockSkillMasking(player);
				}
				Debug.Log("skill new" + player.UnlockSkillCount);
			}
			TapDamegeRecalculation();
			soundManager.SEPlay((int)SEType.levelUp);
			MoneyLabelRewrite();
			skillManager.PlayerSkillInfoRewrite(player, player.playerSkills);
			helperUnlockCount = helperManager.HelperUnlockCountUp(player.level, playerHelper);
			helperManager.AllHelperInfoRewrite(helperUnlockCount, playerHelper);
			MenuIconNewLabelFlag[(int)MenuIcon.playerSkill] = skillManager.ButtonSpriteColorChenge(player, money);
			MenuIconNewLabelFlag[(int)MenuIcon.helper] = helperManager.ButtonSpriteColorChenge(helperUnlockCount, playerHelper, money);
			IconNewLabelUpdata();
			// A new tap damage high restarts the 10 s delayed report, so only the last value in a
			// burst of level-ups is sent.
			if (heightTapDamege < player.OnetapDamege)
			{
				heightTapDamege = player.OnetapDamege;
				StopCoroutine("TenTimeDelayPlayerOtdDateSend");
				StartCoroutine("TenTimeDelayPlayerOtdDateSend");
			}
		}
	}

	/// <summary>
	/// Levels the helper named by the button's number if the player level has reached its
	/// unlockLevel and HelperLevelUp can pay from money by ref. The money before the purchase is
	/// kept for SendStatus, which reports the first level; later levels send LevelUpEffect to this
	/// object instead.
	/// </summary>
	private void HelperLevelUpButton(GameObject button)
	{
		int buttonId = 0;
		if (int.TryParse(button.name, out buttonId))
		{
			if (player.level < playerHelper[buttonId].unlockLevel)
			{
				return;
			}
			BigInteger beforeMoney = money;
			if (!helperManager.HelperLevelUp(playerHelper[buttonId], ref money))
			{
				return;
			}
			MoneyLabelRewrite();
			helperManager.AllHelperInfoRewrite(helperUnlockCount, playerHelper);
			skillManager.ButtonSpriteColorChenge(player, money);
			MenuIconNewLabelFlag[(int)MenuIcon.helper] = helperManager.ButtonSpriteColorChenge(helperUnlockCount, playerHelper, money);
			soundManager.SEPlay((int)SEType.levelUp);
			IconNewLabelUpdata();
			// The helper DPS sum is refreshed before tap damage, because tap damage adds shares of
			// it.
			HelperDpsSumSet();
			TapDamegeRecalculation();
			skillManager.PlayerSkillInfoRewrite(player, player.playerSkills);
			helperManager.ButtonEffect(buttonId);
			if (playerHelper[buttonId].level != 1)
			{
				SendMessage("LevelUpEffect", buttonId);
			}
			else
			{
				SendStatus(buttonId, beforeMoney);
			}
			achieveVaule[(int)AchieveType.totalHelperLevelupCount] += BigInteger.One;
			achieveManager.TextUpdate((int)AchieveType.totalHelperLevelupCount);
		}
		else
		{
			Debug.LogError("対応してないボタンであります");
		}
	}

	/// <summary>
	/// A skill still cooling down opens a crystal offer to finish the cooldown, priced by
	/// TimeToCrystal and stored as the pending purchase. A skill with no active time left is passed
	/// to SkillInvocation, and tap damage is recomputed when that succeeds. The button name must
	/// parse as an int.
	/// </summary>
	private void SkillInvocationButton(GameObject button)
	{
		int buttonId = int.Parse(button.name);
		if (player.playerSkills[buttonId].revivalTime > 0)
		{
			string message = "スキル　\"" + player.playerSkills[buttonId].name + "\"を\nクールダウンします";
			int crystalValue = TimeToCrystal(player.playerSkills[buttonId].revivalTime);
			BuyMessagePanelWrite(message, crystalValue);
			nowSelectCoolDownType = NowSelectCoolDownType.PlayerSkill;
			nowSelectCoolDownNum = buttonId;
			useCoolDownCrystalValue = new BigInteger(crystalValue);
		}
		else if (player.playerSkills[buttonId].effectiveTime <= 0 && skillManager.SkillInvocation(buttonId, player.playerSkills[buttonId]))
		{
			TapDamegeRecalculation();
		}
	}

	/// <summary>
	/// Opens the buy panel with the message and price; CrystalUse reads the price back from this
	/// label's text.
	/// </summary>
	private void BuyMessagePanelWrite(string message, int crystalValue)
	{
		UIPanelActiveChenge(true, BuyMasseagePanel);
		BuyMessageLabel.text = message;
		BuyCrystalLabel.text = crystalValue.ToString();
	}

	private void AchieveLevelUpButton(GameObject button)
	{
		int id = 0;
		if (int.TryParse(button.name, out id))
		{
			BigInteger pluse = achieveManager.AchieveLevelUpCheck(id);
			if (pluse > BigInteger.Zero)
			{
				// Achievement ids come in blocks of 5 levels for each achievement category; the level
				// has already risen, so the goal just reached is one below it.
				AchievementType achivementTypeId = (AchievementType)(id * 5 + achieveManager.AchieveLevel[id] - 1);
				Service.InsertAchievementHistory(achivementTypeId);
				Debug.Log("InsertAchievementHistory : " + achivementTypeId);
				CrystalValueChenge(pluse, button.transform.position, 5);
				soundManager.SEPlay((int)SEType.levelUp);
			}
			Debug.Log("achieveUp" + pluse);
		}
	}

	/// <summary>
	/// Crystal change that spawns no effect objects.
	/// </summary>
	public void CrystalValueChenge(BigInteger plus)
	{
		CrystalValueChenge(plus, Vector3.zero, 0);
	}

	/// <summary>
	/// Adds plus, which may be negative, and logs the totals before and after to Cross.Service as
	/// ints. A gain spawns createValue crystal effects at createPosition and shows the new total
	/// after 1.5 s; a loss shows it at once.
	/// </summary>
	public void CrystalValueChenge(BigInteger plus, Vector3 createPosition, int createValue)
	{
		int beforeCrystal = int.Parse(crystal.ToString());
		crystal += plus;
		int afterCrystal = int.Parse(crystal.ToString());
		Service.InsertBillingHistory(BillingType.Crystal, beforeCrystal, afterCrystal);
		Debug.Log("InsertBillingHistory : " + beforeCrystal + "/" + afterCrystal);
		if (plus >= BigInteger.Zero)
		{
			CrystalGetEffectCreate(createPosition, createValue);
			Invoke("CrystalInfoWrite", 1.5f);
		}
		else
		{
			CrystalInfoWrite();
		}
	}

	private void CrystalGetEffectCreate(Vector3 crePosi, int createValue)
	{
		for (int i = 0; i < createValue; i++)
		{
			crePosi.z = 0f;
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(crystalPrefab, Vector3.zero, Quaternion.identity);
			gameObject.SetActive(true);
			gameObject.transform.parent = GamePanel.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.position = crePosi;
		}
	}

	/// <summary>
	/// Shows the crystal panel with the current total. Outside the crystal menu, the panel fades
	/// after 2 s, and any running fade of that name is restarted, so it stays up 2 s from the last
	/// change. The crystal-to-coin sprite color is refreshed too.
	/// </summary>
	private void CrystalInfoWrite()
	{
		crystalLabel.text = crystal.ToString();
		UIPanelActiveChenge(true, crystalPanel);
		if (nowMenuPanelNum != (int)MenuIcon.buyCrystal)
		{
			StopCoroutine("UIPanelAlphaDownC");
			StartCoroutine("UIPanelAlphaDownC", new object[2]
			{
				crystalPanel,
				2f
			});
		}
		CrystalToMoneySpriteColorSet();
	}

	/// <summary>
	/// Grays the crystal-to-coin button while fewer than 100 crystals remain, the same price Update
	/// checks.
	/// </summary>
	private void CrystalToMoneySpriteColorSet()
	{
		if (crystal >= new BigInteger(100))
		{
			CrystalToMoneySprite.color = Color.white;
		}
		else
		{
			CrystalToMoneySprite.color = new Color(0.5f, 0.5f, 0.5f);
		}
	}

	/// <summary>
	/// Price in crystals for skipping time: one per 100 seconds, rounded down, with a minimum of 1.
	/// 250 s costs 2 and 50 s costs 1.
	/// </summary>
	private int TimeToCrystal(int time)
	{
		int result = time / 100;
		if (result < 1)
		{
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Acts only when the buy panel is fully shown. It reads the price back from the panel's label,
	/// then deducts it and fades the panel if the balance covers it; a label that does not parse
	/// does nothing.
	/// </summary>
	private void CrystalUse()
	{
		if (BuyMasseagePanel.alpha == 1f)
		{
			int costValue = 0;
			if (int.TryParse(BuyCrystalLabel.text, out costValue))
			{
				BigInteger real = new BigInteger(costValue * -1);
				if (real + crystal >= BigInteger.Zero)
				{
					CrystalValueChenge(real);
					StartCoroutine("UIPanelAlphaDown", new object[2]
					{
						BuyMasseagePanel,
						-1f
					});
				}
			}
		}
	}

	/// <summary>
	/// Starts the dish named by the button's number and counts it. If the dish cannot start because
	/// it is still cooking, offers to finish it for crystals through the same pending-purchase path
	/// as skills.
	/// </summary>
	private void CookingCreateButton(GameObject button)
	{
		int id = 0;
		if (int.TryParse(button.name, out id))
		{
			if (cookingManager.CookingStart(id))
			{
				soundManager.SEPlay((int)SEType.levelUp);
				achieveVaule[(int)AchieveType.totalCookingCount] += BigInteger.One;
				achieveManager.TextUpdate((int)AchieveType.totalCookingCount);
			}
			else if (cookingManager.cooks[id].cookingTime > 0)
			{
				string message = string.Empty;
				if (settingManager.SettingOn[(int)SettingType.Language])
				{
					message = "この料理の調理を完了します";
				}
				else
				{
					message = "I will complete the cooking of this dish";
				}
				int crystalValue = TimeToCrystal(cookingManager.cooks[id].cookingTime);
				BuyMessagePanelWrite(message, crystalValue);
				nowSelectCoolDownType = NowSelectCoolDownType.Cooking;
				nowSelectCoolDownNum = id;
				useCoolDownCrystalValue = new BigInteger(crystalValue);
			}
		}
	}

	/// <summary>
	/// Deals cutPar percent of the current enemy's hp as damage, with large text; cutPar 10 on hp
	/// 5000 deals 500. Nothing happens when hp is 0 or less.
	/// </summary>
	public void EnemyHPCut(BigInteger cutPar)
	{
		if (enemys[beforeEnemyId].hp <= new BigInteger(0))
		{
			Debug.Log("enemy life zero!!!!!!!!!!");
			return;
		}
		BigInteger cuttingPoint = enemys[beforeEnemyId].hp * cutPar / new BigInteger(100);
		Attack(cuttingPoint, 3.3f, true);
	}

	/// <summary>
	/// Pays the offline reward as five coins of one fifth each, dropping the remainder, and hides
	/// its button.
	/// </summary>
	private void CourseFromTimeManeyGet(GameObject obje)
	{
		BigInteger moneyParts = new BigInteger(5);
		BigInteger vl = courseFromTimeManey / moneyParts;
		CoinCreate(moneyParts, vl, courseFromTimeMoneyButton.transform.position, "HasteLerp");
		courseFromTimeMoneyButton.SetActive(false);
	}

	/// <summary>
	/// Snaps the money icon to scale 1, then after 0.1 s grows it to 1.1 over 0.2 s, and writes the
	/// money through ChengeDigitM.
	/// </summary>
	private void MoneyLabelRewrite()
	{
		iTween.ScaleTo(moneySprite.gameObject, iTween.Hash("x", 1f, "y", 1f, "islocal", true, "time", 0.01f));
		iTween.ScaleTo(moneySprite.gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "islocal", true, "time", 0.2f, "delay", 0.1f));
		moneyLabel.text = ChengeDigitM(money);
	}

	/// <summary>
	/// Shows the skill or the helper level-up panel inside the frame, chosen by button name, and
	/// hides the skill invocation row.
	/// </summary>
	private void UnderChoiseButton(GameObject button)
	{
		SkillInvocationRoot.SetActive(false);
		FrameRoot.SetActive(true);
		if (button.name == "PlayerSkillUpButton")
		{
			PlayerSkillUpPanel.gameObject.SetActive(true);
			HelperLevelUpPanel.gameObject.SetActive(false);
		}
		else if (button.name == "HelpLevelUpButton")
		{
			PlayerSkillUpPanel.gameObject.SetActive(false);
			HelperLevelUpPanel.gameObject.SetActive(true);
		}
	}

	private void UpPanelClose(GameObject button)
	{
		if (button.name == "UpPanelClose")
		{
			FrameRoot.SetActive(false);
			SkillInvocationRoot.SetActive(true);
		}
	}

	private void HelperInfoWrite(GameObject button)
	{
		InfoBoxRoot.enabled = true;
	}

	private void InfoClose(GameObject button)
	{
		InfoBoxRoot.enabled = false;
	}

	public PlayerHelper[] HelpeInfoReturn()
	{
		return playerHelper;
	}

	/// <summary>
	/// Shows stageNum + 1 while that is below the stage count, and the last-stage text otherwise;
	/// passing 9999999 forces the last-stage text.
	/// </summary>
	private void PrintStageNumber(int stageNum)
	{
		if (stageNum + 1 < stages.Length)
		{
			stageLabel[1].text = (stageNum + 1) + string.Empty;
		}
		else
		{
			stageLabel[1].text = "Last\nStage";
		}
	}

	private void GameBackGroundMove()
	{
		backGroundTest.StartMove();
	}

	public void playerHelperAllInfoWrite()
	{
		helperManager.AllHelperInfoRewrite(helperUnlockCount, playerHelper);
	}

	public void playerSkillAllInfoWrite()
	{
		skillManager.PlayerSkillInfoRewrite(player, player.playerSkills);
	}

	/// <summary>
	/// On a language switch, closes the text popups and rewrites the skill, achievement, helper and
	/// cooking texts.
	/// </summary>
	public void LanguageChenge()
	{
		UIPanelActiveChenge(false, confirmationPanel);
		UIPanelActiveChenge(false, BuyMasseagePanel);
		UIPanelActiveChenge(false, FailureMessagePanel);
		skillManager.PlayerSkillInfoRewrite(player, player.playerSkills);
		for (int i = 0; i < (int)AchieveType.Length; i++)
		{
			achieveManager.TextUpdate(i);
		}
		helperManager.AllHelperInfoRewrite(helperUnlockCount, playerHelper);
		cookingManager.CookInfoWrite();
	}

	/// <summary>
	/// Shortens a number to two decimals plus a suffix, cutting digits rather than rounding. Up to
	/// 3 digits it is unchanged. 4 to 6 digits use k: 1234 gives 1.23k and 123456 gives 123.45k. 7
	/// to 9 digits use m: 1234567 gives 1.23m. From 10 digits the suffix is m plus a group number:
	/// 1234567890 gives 1.23m1, 123456789012 gives 123.45m1, and 13 digits give m2.
	/// </summary>
	public string ChengeDigitM(BigInteger point)
	{
		int parts = 5;
		int digits = 3;
		string result = point.ToString();
		string resultText = string.Empty;
		if (result.Length > digits)
		{
			if (result.Length > digits * 2)
			{
				if (result.Length > digits * 3)
				{
					// afterDigit2 / 3 counts whole groups of three digits beyond 10 digits. Each
					// group drops three more trailing digits and raises the group number by one.
					int afterDigit2 = result.Length - digits * 3 - 1;
					int parameterUpperM2 = afterDigit2 / digits;
					for (int i = 0; i < result.Length - (parts + 2 + digits * parameterUpperM2); i++)
					{
						resultText = resultText + result[i] + string.Empty;
						if (i == result.Length - (parts + 5 + digits * parameterUpperM2))
						{
							resultText += ".";
						}
					}
					return resultText + "m" + (parameterUpperM2 + 1);
				}
				for (int i = 0; i < result.Length - 4; i++)
				{
					resultText = resultText + result[i] + string.Empty;
					if (i == result.Length - (parts + 2))
					{
						resultText += ".";
					}
				}
				return resultText + "m";
			}
			for (int i = 0; i < result.Length - 1; i++)
			{
				resultText = resultText + result[i] + string.Empty;
				if (i == result.Length - 4)
				{
					resultText += ".";
				}
			}
			return resultText + "k";
		}
		return result;
	}

	/// <summary>
	/// Counts the whole groups of three digits after the first digit: 999 gives 0, 1234 gives 1 and
	/// 1234567890 gives 3. This pairs with the leading digits from BigIntegerToIntInteger.
	/// </summary>
	private NumberUnit BigIntegerToNumberUnit(BigInteger value)
	{
		string beforeText = value.ToString();
		int afterDigit = beforeText.Length - 1;
		if (afterDigit > 0)
		{
			afterDigit /= 3;
		}
		else
		{
			afterDigit = 0;
		}
		return (NumberUnit)afterDigit;
	}

	/// <summary>
	/// Returns the digits before the decimal point in ChengeDigitM's text: 12345 becomes 12.34k and
	/// then 12. Every shortened form contains a point, so the suffix never reaches int.Parse.
	/// </summary>
	private int BigIntegerToIntInteger(BigInteger value)
	{
		string afterText = ChengeDigitM(value);
		string[] afterTexts = afterText.Split('.');
		afterText = afterTexts[0];
		return int.Parse(afterText);
	}

	/// <summary>
	/// Raises 10 to powCount by repeated multiplication; 0 gives 1.
	/// </summary>
	private BigInteger DecimalPower(int powCount)
	{
		BigInteger answer = new BigInteger(1);
		for (int i = 0; i < powCount; i++)
		{
			answer = new BigInteger(10) * answer;
		}
		return answer;
	}

	/// <summary>
	/// Tap damage = (base tap damage + helperDpsPlus) × four percentages / 100000000, plus a flat
	/// share of helper DPS. helperDpsPlus is 1% of helperDpsSum for each count from
	/// HelperUpperLevelOneCount: a sum of 5000 with count 3 gives 150. With all four percentages at
	/// 100, base 200 gives 350. The flat share, helperDpsSum × helper cooking value / 1000, is then
	/// added.
	/// </summary>
	public void TapDamegeRecalculation()
	{
		BigInteger helperUpperLevelOneCount = helperDpsSum * new BigInteger(cookingManager.cooks[(int)CookingEffectType.helperAllDpsUp].effectValue) / new BigInteger(1000);
		BigInteger resultMagnifi = allDamageMagnification * tapDamageMagnification * new BigInteger(cookingManager.cooks[(int)CookingEffectType.allDamageUp].effectValue) * new BigInteger(cookingManager.cooks[(int)CookingEffectType.tapDamageUp].effectValue);
		BigInteger plusHelperCount = new BigInteger(helperManager.HelperUpperLevelOneCount(playerHelper));
		BigInteger helperDpsPlus = helperDpsSum * plusHelperCount * new BigInteger(100) / new BigInteger(10000);
		Debug.Log("helperDpsPlus " + helperDpsPlus);
		tapDamage = (player.OnetapDamege + helperDpsPlus) * resultMagnifi / new BigInteger(100000000) + helperUpperLevelOneCount;
		player.realAttackDamege = tapDamage;
		// The display value leaves out the magnification fields; only the two cooking percentages
		// are applied, divided by 10000.
		player.cookPlusAttackDamege = (player.OnetapDamege + helperDpsPlus) * new BigInteger(cookingManager.cooks[(int)CookingEffectType.allDamageUp].effectValue) * new BigInteger(cookingManager.cooks[(int)CookingEffectType.tapDamageUp].effectValue) / new BigInteger(10000);
	}

	/// <summary>
	/// Showing a panel also forces alpha to 1, undoing a partial fade; hiding leaves alpha as it
	/// is.
	/// </summary>
	public void UIPanelActiveChenge(bool setActive, UIPanel uipanel)
	{
		uipanel.gameObject.SetActive(setActive);
		uipanel.enabled = setActive;
		if (setActive)
		{
			uipanel.alpha = 1f;
		}
	}

	/// <summary>
	/// Fade-out started by name. tools holds the panel and a delay in seconds as a float. It makes
	/// the panel visible at full alpha, waits the delay if it is positive, then lowers alpha
	/// linearly to 0 over 0.5 s and hides the panel.
	/// </summary>
	private IEnumerator UIPanelAlphaDown(object[] tools)
	{
		UIPanel panel = (UIPanel)tools[0];
		float dealy = (float)tools[1];
		float timeMax = 0.5f;
		float time = 0f;
		panel.enabled = true;
		panel.alpha = 1f;
		if (dealy > 0f)
		{
			yield return new WaitForSeconds(dealy);
		}
		while (true)
		{
			time += Time.deltaTime;
			panel.alpha = 1f - time / timeMax;
			if (time > timeMax)
			{
				UIPanelActiveChenge(false, panel);
				break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// The same fade under a separate name, used for the crystal panel, so StopCoroutine on this
	/// name restarts crystal fades without touching fades of other panels.
	/// </summary>
	private IEnumerator UIPanelAlphaDownC(object[] tools)
	{
		UIPanel panel = (UIPanel)tools[0];
		float dealy = (float)tools[1];
		float timeMax = 0.5f;
		float time = 0f;
		panel.enabled = true;
		panel.alpha = 1f;
		if (dealy > 0f)
		{
			yield return new WaitForSeconds(dealy);
		}
		while (true)
		{
			time += Time.deltaTime;
			panel.alpha = 1f - time / timeMax;
			if (time > timeMax)
			{
				UIPanelActiveChenge(false, panel);
				break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Uses slot arrayNum 0 of the type.
	/// </summary>
	public BigInteger PowCalculation(PowType powType, int Constant, int LevelOrStage, BigInteger initials, bool savePowData)
	{
		return PowCalculation(powType, 0, Constant, LevelOrStage, initials, savePowData);
	}

	/// <summary>
	/// Returns about initials × (Constant / 10000) ^ (level − 1). It caches the full power Constant
	/// ^ (level − 1) for each slot (powType + arrayNum), so a higher level only multiplies in the
	/// new steps. The result keeps only the digits above 4 × (level − 1) places, which divides by
	/// 10000 once per level. With savePowData false, the cache is not advanced.
	/// </summary>
	public BigInteger PowCalculation(PowType powType, int arrayNum, int Constant, int LevelOrStage, BigInteger initials, bool savePowData)
	{
		BigInteger constantValue = new BigInteger(Constant);
		int repeatCount = 0;
		int type = (int)powType + arrayNum;
		if (PowDataLevel[type] <= 0)
		{
			repeatCount = LevelOrStage - 1;
			NowPowData[type] = new BigInteger(1);
		}
		else
		{
			repeatCount = LevelOrStage - PowDataLevel[type];
		}
		// The same level above 1 also goes through the digit cut, since the cache holds the uncut power.
		if (repeatCount > 0 || (repeatCount == 0 && LevelOrStage > 1))
		{
			bool isOK = false;
			// Worked: Constant 10700 at level 2 gives 10700; cutting 4 digits leaves 1, which is
			// under 4, so one more digit is kept, "10". Times initials 50 gives 500, and dropping
			// its last digit gives 50. When at least 4 digits remain, the extra digit is not kept
			// and nothing is dropped.
			BigInteger powingValue = NowPowData[type] * BigInteger.Pow(constantValue, repeatCount);
			if (savePowData)
			{
				NowPowData[type] = powingValue;
				PowDataLevel[type] = LevelOrStage;
			}
			string text = powingValue.ToString();
			int digitReduce = 4;
			int digitCut = digitReduce * (LevelOrStage - 1);
			string resultText = string.Empty;
			int cutEnd = text.Length - digitCut;
			if (cutEnd < 4)
			{
				isOK = true;
				cutEnd++;
			}
			for (int i = 0; i < cutEnd; i++)
			{
				resultText = resultText + text[i] + string.Empty;
			}
			BigInteger resultValue;
			if (isOK)
			{
				BigInteger intiValue = BigInteger.Parse(resultText) * initials;
				string intiText = intiValue.ToString();
				string intiResultText = string.Empty;
				for (int i = 0; i < intiText.Length - 1; i++)
				{
					intiResultText = intiResultText + intiText[i] + string.Empty;
				}
				resultValue = BigInteger.Parse(intiResultText);
			}
			else
			{
				resultValue = BigInteger.Parse(resultText) * initials;
			}
			Debug.Log("resuktValue = " + resultValue);
			return resultValue;
		}
		// Level 1 with nothing cached: the power is 1, so the result is just initials.
		if (repeatCount == 0)
		{
			return NowPowData[type] * initials;
		}
		if (LevelOrStage == 0)
		{
			BigInteger lev0Value = BigInteger.One;
			if (savePowData)
			{
				NowPowData[type] = BigInteger.One;
				PowDataLevel[type] = LevelOrStage;
			}
			return lev0Value * initials;
		}
		// A level lower than the cached one is not recomputed, so the cached value at the higher
		// level is returned, cut like any other.
		Debug.LogWarning("level down is not arrow");
		return PowCalculation(powType, arrayNum, Constant, PowDataLevel[type], initials, savePowData);
	}

	/// <summary>
	/// Saves the game and reports a money record on quit, as on pause.
	/// </summary>
	public void OnApplicationQuit()
	{
		GameDataSendDatabase();
		HeightHaveMoneyDataServerSend();
	}

	/// <summary>
	/// Writes the whole game state to SQLite. The save time is gameStartTime plus the seconds since
	/// app launch, and it is also kept in pauseTime for the next resume. BigInteger values are
	/// written as quoted text and ints unquoted. Rows are matched by WHERE id = array index, so
	/// table ids must equal array positions.
	/// </summary>
	private void GameDataSendDatabase()
	{
		if (!EndDataSendForDatabese)
		{
			return;
		}
		if (!sqliteScript.DatabaseOpen())
		{
			Debug.Log("データベースが開けなかった！！　ぞっ！！！！！！！！！！");
			return;
		}
		int courseTime = (int)Math.Round(Time.realtimeSinceStartup);
		Debug.Log("game時間　=" + courseTime);
		DateTime courseDateTime = this.gameStartTime.AddSeconds(courseTime);
		string dataText = "\"" + courseDateTime + "\"";
		Debug.Log("ローカルに保存した時間 = " + dataText);
		sqliteScript.QuerySend("UPDATE mst_game SET game_end_time=" + dataText + ";");
		pauseTime = courseDateTime;
		Debug.Log(money.ToString());
		sqliteScript.QuerySend("UPDATE mst_game SET money=\"" + money.ToString() + "\", crystal=" + crystal + ", now_stage_num=" + nowStageNum + ", stage_progress_count=" + stageProgressCount + ", set_enemy_hp=\"" + battleManager.setEnemyHP.ToString() + "\", set_enemy_drop_money=\"" + battleManager.setEnemyDropMoney.ToString() + "\", total_enemy_kill=" + achieveVaule[(int)AchieveType.totalEnemyKill].ToString() + ", heightest_stage=" + achieveVaule[(int)AchieveType.heightestStage].ToString() + ", total_stage_count=" + achieveVaule[(int)AchieveType.totalStageCount].ToString() + ", total_tap_count=" + achieveVaule[(int)AchieveType.totalTapCount].ToString() + ", total_restart=" + achieveVaule[(int)AchieveType.totalRestart].ToString() + ", total_helper_levelup_count=" + achieveVaule[(int)AchieveType.totalHelperLevelupCount].ToString() + ", total_fairy_get=" + achieveVaule[(int)AchieveType.totalFairyGet].ToString() + ", total_cooking_count=" + achieveVaule[(int)AchieveType.totalCookingCount].ToString() + ", height_helper_dps=\"" + heightHelperDps.ToString() + "\", height_tap_damege=\"" + heightTapDamege.ToString() + "\", height_have_money=\"" + heightHaveMoney.ToString() + "\";");
		sqliteScript.QuerySend("UPDATE mst_player SET level=" + player.level + ", one_tap_damege=\"" + player.OnetapDamege + "\", level_up_cost=\"" + player.LevelUpCost + "\";");
		for (int i = 0; i < player.playerSkills.Length; i++)
		{
			sqliteScript.QuerySend("UPDATE mst_player_skill SET revival_time=" + player.playerSkills[i].revivalTime + ", level=" + player.playerSkills[i].level + ", levelup_money_vaule=\"" + player.playerSkills[i].levelUpMoneyValue + "\" WHERE id =" + i + ";");
		}
		for (int i = 0; i < playerHelper.Length; i++)
		{
			sqliteScript.QuerySend("UPDATE mst_helper SET level=" + playerHelper[i].level + ", dps=\"" + playerHelper[i].dps + "\", levelup_cost=\"" + playerHelper[i].LevelUpCostValue + "\" WHERE id =" + i + ";");
		}
		for (int i = 0; i < achieveManager.AchieveLevel.Length; i++)
		{
			sqliteScript.QuerySend("UPDATE mst_achieve SET level=" + achieveManager.AchieveLevel[i] + " WHERE id =" + i + ";");
		}
		for (int i = 0; i < cookingManager.haveSozaiNum.Length; i++)
		{
			sqliteScript.QuerySend("UPDATE mst_material SET have_num=" + cookingManager.haveSozaiNum[i] + " WHERE id =" + i + ";");
		}
		for (int i = 0; i < cookingManager.cooks.Length; i++)
		{
			sqliteScript.QuerySend("UPDATE mst_cooking SET level=" + cookingManager.cooks[i].level + ", wait_time = " + cookingManager.cooks[i].cookingTime + " WHERE id =" + i + ";");
		}
		for (int j = 0; j < settingManager.SettingOn.Length; j++)
		{
			int swichc = 0;
			if (settingManager.SettingOn[j])
			{
				swichc = 1;
			}
			Debug.Log(swichc);
			sqliteScript.QuerySend("UPDATE mst_setting SET setting=" + swichc + " WHERE id =" + j + ";");
		}
		sqliteScript.DatabaseClose();
	}

	/// <summary>
	/// Begins the load chain. Each Get callback parses one table and sends the next query, naming
	/// the callback method through sqliteScript.callback.
	/// </summary>
	private void GameDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM mst_game;", sqliteScript.callback, "GetGameData");
	}

	/// <summary>
	/// Each callback receives the row count, the column count, and the values and column names as
	/// [row][column] string arrays. Columns are matched by name, so their order does not matter and
	/// unknown columns are skipped. The int-parsable values also build a debug text shown on
	/// debugText.
	/// </summary>
	private void GetGameData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		string stringingResult = string.Empty;
		// A fresh array, so any total missing from the table starts at zero.
		achieveVaule = new BigInteger[(int)AchieveType.Length];
		stringingResult = stringingResult + "achieveVaule length = " + achieveVaule.Length + "\n";
		for (int r = 0; r < row; r++)
		{
			for (int l = 0; l < column; l++)
			{
				int castingIntCheck = 0;
				if (int.TryParse(result[r][l], out castingIntCheck))
				{
					stringingResult = stringingResult + resultColumn[r][l] + " / " + BigInteger.Parse(castingIntCheck.ToString()) + "\n";
					debugText.text = stringingResult;
				}
				else
				{
					stringingResult += "nonparsse \n";
				}
				if (resultColumn[r][l] == "money")
				{
					money = BigInteger.Parse(result[r][l]);
					Debug.Log("money = " + money);
				}
				else if (resultColumn[r][l] == "crystal")
				{
					crystal = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "now_stage_num")
				{
					nowStageNum = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "stage_progress_count")
				{
					stageProgressCount = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "game_end_time")
				{
					// A time that does not parse leaves endTime at its default, which
					// StartTimeShori treats as a first launch.
					DateTime.TryParse(result[r][l], out this.endTime);
				}
				else if (resultColumn[r][l] == "set_enemy_hp")
				{
					battleManager.setEnemyHP = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "set_enemy_drop_money")
				{
					battleManager.setEnemyDropMoney = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "total_enemy_kill")
				{
					achieveVaule[(int)AchieveType.totalEnemyKill] = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "heightest_stage")
				{
					achieveVaule[(int)AchieveType.heightestStage] = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "total_stage_count")
				{
					achieveVaule[(int)AchieveType.totalStageCount] = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "total_tap_count")
				{
					achieveVaule[(int)AchieveType.totalTapCount] = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "total_restart")
				{
					achieveVaule[(int)AchieveType.totalRestart] = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "total_helper_levelup_count")
				{
					achieveVaule[(int)AchieveType.totalHelperLevelupCount] = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "total_fairy_get")
				{
					achieveVaule[(int)AchieveType.totalFairyGet] = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "total_cooking_count")
				{
					achieveVaule[(int)AchieveType.totalCookingCount] = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "height_helper_dps")
				{
					heightHelperDps = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "height_tap_damege")
				{
					heightTapDamege = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "height_have_money")
				{
					heightHaveMoney = BigInteger.Parse(result[r][l]);
				}
			}
		}
		PlayerDataGetQuerySend();
	}

	private void PlayerDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM mst_player;", sqliteScript.callback, "GetPlayerData");
	}

	private void GetPlayerData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		// The Player is created here and the skill callback later fills player.playerSkills, so
		// this callback has to come first.
		player = new Player();
		for (int r = 0; r < row; r++)
		{
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "name")
				{
					player.name = result[r][l];
				}
				else if (resultColumn[r][l] == "level")
				{
					player.level = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "one_tap_damege")
				{
					player.OnetapDamege = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "level_up_cost")
				{
					player.LevelUpCost = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "attack_initials")
				{
					player.attackInitials = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "cost_initials")
				{
					player.costInitials = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "critical_attack_rate")
				{
					player.criticalAttackRate = float.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "critical_damage_rate")
				{
					player.criticalDamegeRate = BigInteger.Parse(result[r][l]);
				}
			}
		}
		EnemyDataGetQuerySend();
	}

	private void EnemyDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM tbl_enemy;", sqliteScript.callback, "GetEnemyData");
	}

	private void GetEnemyData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		// enemys is filled in row order, and stage enemy ids and RareEnemyId index it directly, so
		// rows must be ordered with id equal to position.
		enemys = new Enemy[row];
		for (int r = 0; r < row; r++)
		{
			enemys[r] = new Enemy();
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "id")
				{
					enemys[r].id = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "hp")
				{
					enemys[r].hpInitials = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "drop_maney")
				{
					enemys[r].dropManey = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "boss_time")
				{
					enemys[r].bossTime = float.Parse(result[r][l]);
				}
			}
		}
		StageDataGetQuerySend();
	}

	private void StageDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM tbl_stage;", sqliteScript.callback, "GetStageData");
	}

	private void GetStageData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		stages = new Stage[row];
		Debug.Log("callStageDD" + stages.Length);
		for (int r = 0; r < row; r++)
		{
			stages[r] = new Stage();
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "id")
				{
					stages[r].id = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "name")
				{
					stages[r].name = result[r][l];
				}
				else if (resultColumn[r][l] == "name_en")
				{
					stages[r].name_en = result[r][l];
				}
				else if (resultColumn[r][l] == "length")
				{
					stages[r].length = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "enemy_id1")
				{
					// Five candidate enemy ids, which Redisplay and DecideNextEnemy draw with
					// Random.Range(0, 5).
					stages[r].encountEnemyId[0] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "enemy_id2")
				{
					stages[r].encountEnemyId[1] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "enemy_id3")
				{
					stages[r].encountEnemyId[2] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "enemy_id4")
				{
					stages[r].encountEnemyId[3] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "enemy_id5")
				{
					stages[r].encountEnemyId[4] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "boss_id")
				{
					stages[r].encountBossId = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "enemy_strength")
				{
					stages[r].enemyStrength = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "boss_strength")
				{
					stages[r].bossStrength = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "material_id")
				{
					stages[r].materialId = int.Parse(result[r][l]);
				}
			}
		}
		PlayerSkillDataGetQuerySend();
	}

	private void PlayerSkillDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM mst_player_skill;", sqliteScript.callback, "GetPlayerSkillData");
	}

	private void GetPlayerSkillData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		player.playerSkills = new PlayerSkill[row];
		for (int r = 0; r < row; r++)
		{
			player.playerSkills[r] = new PlayerSkill();
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "id")
				{
					player.playerSkills[r].id = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "name")
				{
					player.playerSkills[r].name = result[r][l];
				}
				else if (resultColumn[r][l] == "name_en")
				{
					player.playerSkills[r].name_en = result[r][l];
				}
				else if (resultColumn[r][l] == "level")
				{
					player.playerSkills[r].level = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "levelup_money_vaule")
				{
					player.playerSkills[r].levelUpMoneyValue = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "levelup_money_vaule_initials")
				{
					player.playerSkills[r].levelUpMoneyValueInitials = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "player_level_unlock")
				{
					player.playerSkills[r].playerLevelUnlock = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "revival_time")
				{
					player.playerSkills[r].revivalTime = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "revival_time_max")
				{
					player.playerSkills[r].revivalTimeMax = int.Parse(result[r][l]);
				}
			}
		}
		HelperDataGetQuerySend();
	}

	private void HelperDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM mst_helper;", sqliteScript.callback, "GetHelperData");
	}

	private void GetHelperData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		playerHelper = new PlayerHelper[row];
		helperCount = row;
		for (int r = 0; r < row; r++)
		{
			playerHelper[r] = new PlayerHelper();
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "id")
				{
					playerHelper[r].id = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "name")
				{
					playerHelper[r].name = result[r][l];
				}
				else if (resultColumn[r][l] == "name_en")
				{
					playerHelper[r].name_en = result[r][l];
				}
				else if (resultColumn[r][l] == "level")
				{
					playerHelper[r].level = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "dps")
				{
					playerHelper[r].dps = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "dps_initials")
				{
					playerHelper[r].attackInitials = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "attack_interval")
				{
					playerHelper[r].attackInterval = float.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "levelup_cost")
				{
					playerHelper[r].LevelUpCostValue = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "levelup_cost_initials")
				{
					playerHelper[r].costInitials = BigInteger.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "unlock_level")
				{
					playerHelper[r].unlockLevel = int.Parse(result[r][l]);
				}
			}
		}
		AchieveDataGetQuerySend();
	}

	private void AchieveDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM mst_achieve;", sqliteScript.callback, "GetAchieveData");
	}

	private void GetAchieveData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		for (int r = 0; r < row; r++)
		{
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "id")
				{
					continue;
				}
				if (resultColumn[r][l] == "level")
				{
					// Levels are stored by row position, the same index GameDataSendDatabase uses
					// as the id.
					achieveManager.AchieveLevel[r] = int.Parse(result[r][l]);
				}
			}
		}
		SettingDataGetQuerySend();
	}

	private void SettingDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM mst_setting;", sqliteScript.callback, "GetSettingData");
	}

	private void GetSettingData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		for (int r = 0; r < row; r++)
		{
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "id")
				{
					continue;
				}
				if (resultColumn[r][l] == "setting")
				{
					int swtch = int.Parse(result[r][l]);
					// 1 means on; any other value means off.
					if (swtch == 1)
					{
						settingManager.SettingOn[r] = true;
					}
					else
					{
						settingManager.SettingOn[r] = false;
					}
				}
			}
		}
		MaterialDataGetQuerySend();
	}

	private void MaterialDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM mst_material;", sqliteScript.callback, "GetMaterialData");
	}

	private void GetMaterialData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		for (int r = 0; r < row; r++)
		{
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "have_num")
				{
					// Material counts and names are stored by row position.
					cookingManager.haveSozaiNum[r] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "name_jp")
				{
					cookingManager.sozaiName[r] = result[r][l];
				}
				else if (resultColumn[r][l] == "name_en")
				{
					cookingManager.aozaiName_eg[r] = result[r][l];
				}
			}
		}
		GetCookingDataGetQuerySend();
	}

	private void GetCookingDataGetQuerySend()
	{
		sqliteScript.QuerySend("SELECT *FROM mst_cooking;", sqliteScript.callback, "GetCookingData");
	}

	private void GetCookingData(object[] getMessage)
	{
		int row = (int)getMessage[0];
		int column = (int)getMessage[1];
		string[][] result = (string[][])getMessage[2];
		string[][] resultColumn = (string[][])getMessage[3];
		cookingManager.cooks = new Cook[row];
		for (int r = 0; r < row; r++)
		{
			cookingManager.cooks[r] = new Cook();
			for (int l = 0; l < column; l++)
			{
				if (resultColumn[r][l] == "id")
				{
					cookingManager.cooks[r].id = int.Parse(result[r][l]);
					// The id doubles as the cooking effect. cooks[(int)CookingEffectType.X] finds
					// the dish with that effect only if rows are ordered by id.
					cookingManager.cooks[r].cookingEffect = (CookingEffectType)int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "name_jp")
				{
					cookingManager.cooks[r].name = result[r][l];
				}
				else if (resultColumn[r][l] == "name_en")
				{
					cookingManager.cooks[r].name_en = result[r][l];
				}
				else if (resultColumn[r][l] == "level")
				{
					cookingManager.cooks[r].level = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "volume_1")
				{
					cookingManager.cooks[r].effectValueSource = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "description_jp_1")
				{
					cookingManager.cooks[r].descriptionJp = result[r][l];
				}
				else if (resultColumn[r][l] == "description_en_1")
				{
					cookingManager.cooks[r].descriptionEn = result[r][l];
				}
				else if (resultColumn[r][l] == "material_id_1")
				{
					cookingManager.cooks[r].useMaterialId[0] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "material_id_2")
				{
					cookingManager.cooks[r].useMaterialId[1] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "material_id_3")
				{
					cookingManager.cooks[r].useMaterialId[2] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "material_volume_1")
				{
					cookingManager.cooks[r].useMaterialVaule[0] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "material_volume_2")
				{
					cookingManager.cooks[r].useMaterialVaule[1] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "material_volume_3")
				{
					cookingManager.cooks[r].useMaterialVaule[2] = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "wait_time")
				{
					cookingManager.cooks[r].cookingTime = int.Parse(result[r][l]);
				}
				else if (resultColumn[r][l] == "wait_time_max")
				{
					cookingManager.cooks[r].cookingTimeMax = int.Parse(result[r][l]);
				}
			}
		}
		// Marks the load chain as finished; SetUp checks this flag.
		dataGetEnd = true;
		Debug.Log("Query Result get end");
	}
}

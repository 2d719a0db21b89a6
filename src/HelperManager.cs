/*
 * Manages helper levels, damage and the helper list UI. HelperLevelUp spends money on one level,
 * unlocking the helper at level 0 and adding damage afterwards, then prices the next level from
 * StringData tables. HelperDpsToAttackPoint turns DPS into per-attack damage with cooking and
 * treasure bonuses. The rewrite and tint methods refresh each row by index, treating indices below
 * unlockHelperCount as unlocked, so the label and sprite arrays must match the helper array's
 * length. The skill methods derive released skills from the level and sum their bonuses per type.
 */
using UnityEngine;
using System.Numerics;

public class HelperManager : MonoBehaviour
{	const int helperLevelMax = 999;
	[SerializeField]
	MyGameManager gameManager;
    [SerializeField]
    HelperAttackManager helperAttackManager;
	[SerializeField]
	SettingManager settingManager;
	[SerializeField]
	StringData stringDataScript;
	[SerializeField]
	CookingManager cookingManager;

	[SerializeField]
	UISprite[]helperGra;
	[SerializeField]
	UILabel[] helperNameLabel;
	[SerializeField]
	UILabel[] helperLevelLabel;
	[SerializeField]
	UILabel[] helperlevelUpCostMoneyLabel;
	[SerializeField]
	UILabel[] helperNowDPSLabel;
	[SerializeField]
	UILabel[] helperNextLevelUpDPSLabel;
	[SerializeField]
	UILabel[] NewHelperLabel;
	[SerializeField]
	UISprite[] ManeySprite;
	[SerializeField]
	UISprite[] ButtonSprite;
	[SerializeField]
	UISprite[] BackGroundSprite;
	[SerializeField]
	UISprite[] helperSkillCountLengthGage;
	[SerializeField]
	UISpriteArrayRoot[] uiSpriteArrayRoot;
	[SerializeField]
	UILabel[] uiLockLabel;
	[SerializeField]
	UISprite[] uiLockSprite;
	[SerializeField]
	EffectManager effectManager;
	[SerializeField]
	ParticleSystem[] buttonEffects;


	/// <summary>
	/// Row tints: white for normal, grey for locked, unaffordable or capped buttons, and
	/// translucent black for a locked helper's picture.
	/// </summary>
	Color alphaBule = Color.white;
	Color TouchIngoreColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	Color graficSleet = new Color(0,0,0,0.5f);
	int emitCount = 17;


	/// <summary>
	/// Both lookups read StringData by level and helper id; no other helper state enters.
	/// </summary>
	public BigInteger HelperLevelUpCostDicide(PlayerHelper helper, int level, bool powDataSave)
	{
		return stringDataScript.BigIntegerDataGet(level, BigIntegerGetType.HelperCost, helper.id);
	}
	public BigInteger HelperLevelUpAttackUpDicide(PlayerHelper helper, int level, bool powDataSave)
	{
		return stringDataScript.BigIntegerDataGet(level, BigIntegerGetType.HelperAttack, helper.id);
	}

    /// <summary>
    /// money is reduced only on success; false means the cap was hit or money fell short. E.g.
    /// level 0, next cost 100, money 150: money becomes 50, the summon effect plays with no DPS
    /// gain and level becomes 1. The next cost then becomes 100 plus the table cost for level 2, so
    /// costs accumulate, with LevelUpCostValue holding the price just paid.
    /// </summary>
    public bool HelperLevelUp(PlayerHelper upHelper, ref BigInteger money)
    {
		if(upHelper.level >= helperLevelMax) return false;

		BigInteger nextupCost = upHelper.NextLevelUpCostValue;
        if (nextupCost <= money)
        {
			upHelper.LevelUpCostValue = nextupCost;
            money -= nextupCost;

            if (upHelper.level == 0)
            {
                helperAttackManager.SamonEffect(upHelper.id);
            }
            else
            {
                // The gain applied is the value computed when the previous level was bought.
                upHelper.dps += upHelper.NextLevelUpAttackValue;
                HelperDpsToAttackPoint(upHelper);
            }
            upHelper.level++;
            upHelper.NextLevelUpAttackValue = HelperLevelUpAttackUpDicide(upHelper, upHelper.level+1, true);
			upHelper.NextLevelUpCostValue = upHelper.LevelUpCostValue + HelperLevelUpCostDicide(upHelper, upHelper.level+1, true);
            return true;
        }
        return false;
    }

    public void HelperDpsToAttackPoint(PlayerHelper helper)
    {
        // The interval is scaled to hundredths and rounded into an integer via text, e.g. 1.5
        // seconds gives 150.
        string helperinter = System.Math.Round(helper.attackInterval * 100).ToString();
        BigInteger intToBigInteger = System.Numerics.BigInteger.Parse(helperinter);
        // With dps 1000, interval 1.5, CookingPowerUpValue 100 and an allDamageUp effectValue of
        // 100, attackPoint is 1000 × 150 × 100 × 100 / 1000000 = 1500 plus the treasure bonus,
        // i.e. DPS times seconds per attack; the division truncates.
        helper.attackPoint = ((helper.dps * intToBigInteger) * helper.CookingPowerUpValue * new BigInteger(cookingManager.cooks[(int)CookingEffectType.allDamageUp].effectValue))/1000000                      + helper.TreasurePowerUpValue;
        helper.realDps = (helper.dps * helper.CookingPowerUpValue)/ new BigInteger(10000)                                                                                                                      + helper.TreasurePowerUpValue;
        // cookPlusDps is the figure shown in the DPS label: with the numbers above, 1000 × 100 ×
        // 100 / 10000 = 1000.
        helper.cookPlusDps = (helper.dps * helper.CookingPowerUpValue * new BigInteger(cookingManager.cooks[(int)CookingEffectType.allDamageUp].effectValue)) / new BigInteger(10000);
        Debug.Log(helper.cookPlusDps);
    }

    public void ButtonEffect(int num)
    {
        effectManager.EffectCreate(3, helperGra[num].transform.position + new Vector3(0f, 0f, 0f), 6);
    }
    /// <summary>
    /// Counts by unlockLevel regardless of order, while the rewrite methods treat the first that
    /// many indices as unlocked, so helpers are expected in ascending unlockLevel.
    /// </summary>
    public int HelperUnlockCountUp(int playerLevel, PlayerHelper[] helpers)
    {
        int unlockCount = 0;
        for (int i = 0; i < helpers.Length; i++)
        {
            if (helpers[i].unlockLevel <= playerLevel)
            {
                unlockCount++;
            }
        }
        return unlockCount;
    }

    public int HelperUpperLevelOneCount(PlayerHelper[] helpers)
    {
        int helperUpperLevelOneCount = 0;
        for (int i = 0; i < helpers.Length; i++)
        {
            if (helpers[i].level > 0)
            {
                helperUpperLevelOneCount++;
            }
        }
        return helperUpperLevelOneCount;
    }

    public void AllHelperInfoRewrite(int unlockHelperCount, PlayerHelper[] playerHelpers)
    {
        for (int i = 0; i < playerHelpers.Length; i++)
            HelperInfoRewrite(unlockHelperCount, playerHelpers, i);
    }

    public void HelperInfoRewrite(int unlockHelperCount, PlayerHelper[] playerHelpers, int i)
    {
        PlayerHelper _helper = playerHelpers[i];
        if (_helper.level > 0)
        {
            helperLevelLabel[i].text = "Lv." + _helper.level;
        }
        else
        {
            helperLevelLabel[i].text = string.Empty;
        }
        BigInteger nextCost = playerHelpers[i].NextLevelUpCostValue;
        
        // Language on selects name and the Japanese strings, off selects name_en and the English
        // ones.
        if (settingManager.SettingOn[(int)SettingType.Language])
        {
            helperNowDPSLabel[i].text = _helper.name + "  DPS " + gameManager.ChengeDigitM(_helper.cookPlusDps);
        }
        else
        {
            helperNowDPSLabel[i].text = _helper.name_en + "  DPS " + gameManager.ChengeDigitM(_helper.cookPlusDps);
        }

        // An unlocked row shows the release cost at level 0, MAX at the cap, and otherwise the
        // next DPS gain and cost; a locked row shows the unlock level instead.
        if (i < unlockHelperCount)
        {
            ManeySprite[i].enabled = true;
            if (_helper.level == 0)
            {
                helperNextLevelUpDPSLabel[i].text = string.Empty;
                if (settingManager.SettingOn[(int)SettingType.Language])
                {
                    helperlevelUpCostMoneyLabel[i].text = "解放\n" + gameManager.ChengeDigitM(nextCost);
                }
                else
                {
                    helperlevelUpCostMoneyLabel[i].text = "Release\n" + gameManager.ChengeDigitM(nextCost);
                }
            }
			else if(_helper.level >= helperLevelMax)
			{
				helperNextLevelUpDPSLabel[i].text = string.Empty;
				if (settingManager.SettingOn[(int)SettingType.Language])
				{
					helperlevelUpCostMoneyLabel[i].text = "MAX";
				}
				else
				{
					helperlevelUpCostMoneyLabel[i].text = "MAX";
				}
			}
            else
            {
                // Scaled like cookPlusDps, so the shown gain matches how the DPS label will
                // change, up to truncation.
                string haeprentNextLevelUpdpsString = gameManager.ChengeDigitM(_helper.NextLevelUpAttackValue * _helper.CookingPowerUpValue * new BigInteger(cookingManager.cooks[(int)CookingEffectType.allDamageUp].effectValue)/10000);
                // Numbers longer than five characters push the DPS unit onto a second, indented
                // line.
                if (haeprentNextLevelUpdpsString.Length > 5)
                {
                    helperNextLevelUpDPSLabel[i].text = "+" + haeprentNextLevelUpdpsString + "\n                DPS";
                }
                else
                {
                    helperNextLevelUpDPSLabel[i].text = "+" + haeprentNextLevelUpdpsString + " DPS";
                }
                helperlevelUpCostMoneyLabel[i].text = gameManager.ChengeDigitM(nextCost);
            }
        }
        else
        {
            ManeySprite[i].enabled = false;
            helperNextLevelUpDPSLabel[i].text = string.Empty;
            if (settingManager.SettingOn[(int)SettingType.Language])
            {
                helperlevelUpCostMoneyLabel[i].text = "Lv." + playerHelpers[i].unlockLevel + "\nで解放";
            }
            else
            {
                helperlevelUpCostMoneyLabel[i].text = "Unlock\nLv." + playerHelpers[i].unlockLevel;
            }
        }
    }

    /// <summary>
    /// Returns true when any unlocked helper is still at level 0. Later tints override earlier
    /// ones: affordability sets grey or white, an affordable level-0 helper turns yellow, and a
    /// capped helper goes grey.
    /// </summary>
    public bool ButtonSpriteColorChenge(int unlockHelperCount, PlayerHelper[] helper,BigInteger money)
    {
        bool newHelperCheck = false;
		for (int i = 0; i < helper.Length; i++)
        {
            if (i < unlockHelperCount)
            {
                BigInteger nextCost = helper[i].NextLevelUpCostValue;
                if (money < nextCost)
                {
                    ButtonSprite[i].color = TouchIngoreColor;
                }
                else
                {
                    ButtonSprite[i].color = alphaBule;
                }
                BackGroundSprite[i].color = alphaBule;
                helperGra[i].color = Color.white;
                if (helper[i].level <= 0)
                {
                    gameManager.NewLabelActiveChenge(true, NewHelperLabel[i]);
                    if (money >= nextCost)
                    {
                        ButtonSprite[i].color = Color.yellow;
                    }
                    newHelperCheck = true;
                }
                else
                {
                    gameManager.NewLabelActiveChenge(false, NewHelperLabel[i]);
                }
				if(helper[i].level >= helperLevelMax)
				{
					ButtonSprite[i].color = TouchIngoreColor;
				}
            }
            else
            {
                ButtonSprite[i].color = TouchIngoreColor;
                BackGroundSprite[i].color = TouchIngoreColor;
                helperGra[i].color = graficSleet;
                gameManager.NewLabelActiveChenge(false, NewHelperLabel[i]);
            }
        }
        return newHelperCheck;
    }


	//ヘルパースキルの開放を促す
	public bool HelperSkillReleaseCheck(PlayerHelper helper)
	{
		//ヘルパーの持つスキルの数
		int helpersSkillAmount = helper.helperSkill.Length;
		//すでに開放しているスキルの数
		int beforSkillReleaseCount = helper.releaseSkillCount;
		//今回の判定の結果、開放されているスキルの数
		int skillReleaseCount = 0;

		//スキルを持っている数回、判定する
		for(int i = 0;i < helpersSkillAmount;i++)
		{
			//ヘルパーのレベルが、スキルの条件を満たしていれば
			if(helper.helperSkill[i].unlockHelperLevel <= helper.level)
			{
				skillReleaseCount++;
			}
			//スキルの条件を満たしていなかったので、この先は条件を満たせない
			else
			{
				// The count stops at the first skill out of reach, so skills must be listed by
				// ascending unlockHelperLevel; with unlock levels 10, 25, 50 and level 30 the
				// count is 2.
				break;
			}
		}

		//スキルの開放状況に変化があれば真を、無ければ偽を返す
		if(skillReleaseCount != beforSkillReleaseCount)
		{
			// Any change, up or down, is stored, so a second call at the same level returns false.
			helper.releaseSkillCount = skillReleaseCount;
			return true;
		}
		return false;
	}

	//開放されているスキルから、ステータスを更新する
	public void HelperSkillAbilityUpdata(PlayerHelper helper)
	{
		// Uses the first releaseSkillCount skills, the same prefix the release check counted; the
		// reset below keeps repeated calls from stacking.
		int helpersReleaseSkillAmount = helper.releaseSkillCount;
		//全てのタイプのスキルの上昇値を0にリセット
		for(int i = 0;i < helper.skillUps.Length;i++)
		{
			helper.skillUps[i] = 0;
		}

		//開放されている数だけ回る
		for(int i = 0;i < helpersReleaseSkillAmount;i++)
		{
			//タイプ別にステータスを上乗せ
			helper.skillUps[(int)helper.helperSkill[i].skillType] += helper.helperSkill[i].value;
		}
	}

	/// <summary>
	/// Adds each helper's per-type bonuses into one array of SkillType.length slots, e.g. 0.5 and
	/// 0.25 in the same slot give 0.75; each helper's skillUps must be no longer than that.
	/// </summary>
	public float[] AllHelpersSkillValueSumUpdata(PlayerHelper[] helper)
	{
		int helperAmount = helper.Length;
		float[] skillsum = new float[(int)SkillType.length];
		for(int i = 0;i < helperAmount;i++)
		{
			for(int skillNum = 0;skillNum < helper[i].skillUps.Length;skillNum++)
			{
				skillsum[skillNum] += helper[i].skillUps[skillNum];
			}
		}
		return skillsum;
	}
}

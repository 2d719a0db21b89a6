/*
 * Runs the player level-up and skill panel. It prices player and skill upgrades from StringData
 * tables, applies them to the Player and PlayerSkill objects, and takes the cost out of the
 * caller's money by reference. It also repaints the labels, sprite colours and NEW markers for
 * each slot, with slot 0 for the player row and slot i for skill i-1. SkillInvocation resets a
 * skill's entry in skillTime and starts the matching SkillUse_ coroutine. The timed coroutines add
 * the skill's value to a MyGameManager multiplier or counter, count the timer down each frame,
 * then remove the same amount, while ids 1 and 4 deal damage once instead.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Numerics;
using System.Collections.Generic;

/// <summary>
/// Inspector references plus per-slot UI arrays; the array entries must line up with the player's
/// skill list, because the panel methods index them by slot.
/// </summary>
public class SkillManager : MonoBehaviour {

		//パラメータ

		//プレイヤースキルの最大レベル
		private const int playerSkillLevelMax=50;
		//プレイヤのレベルmax
		private const int PlayerLevelMax=999;

	    //リンクされているゲームマネージャー
		[SerializeField ]
	    private MyGameManager gameManager;
		// BattleManager
		[SerializeField]
		private BattleManager battleManager;
		// HelperAttackManager
	    [SerializeField ]
	    private HelperAttackManager helperAttackManager;
	    //SettingManager
	    [SerializeField ]
	    private SettingManager settingManager;
	    //StringData
	    [SerializeField ]
	    private StringData stringDataScript;
	    //CookinManager
	    [SerializeField]
	    private CookingManager cookingManager;

	    //UIスプライト
	    //スキル画像
	    [Header("UI")]
	    [Space(10)]
	    [SerializeField ]
	    private UISprite[] SkillSprite;
	    //スキル名を表すUIラベル
	    [SerializeField ]
	    private UILabel[] SkillNameLabel;
	    //スキルのレベルを表すUIラベル
	    [SerializeField ]
	    private UILabel[] SkillLevelLabel;
	    //次にレベルアップする際の費用を表すラベル
	    [SerializeField ]
	    private UILabel[] SkilllevelUpCostMoneyLabel;
	    //スキルの現在の効果を表すラベル
	    [SerializeField ]
	    private UILabel[] SkillNowValueLebel;
	    //スキルが次にレベルアップした際の効果の増加を表すラベル
	    [SerializeField ]
	    private UILabel[] SkillLevelUpResultLabel;
	    //スキルを復帰まで表すラベル
	    [SerializeField ]
	    private UILabel[] SkillRevivalTimeLabel;
	    //スキルの復帰時間
	    [SerializeField ]
	    private UISprite[] SkillRevivalTimeSprite;
	    //スキル発動中のフィルター
	    [SerializeField ]
	    private UISprite[] SkillUseIconSprite;
	    //OFFスプライトのスプライト
	    [SerializeField ]
	    private UISprite[] ManeySprite;
	    //スキルボタンのスプライト
	    [SerializeField ]
	    private UISprite[] ButtonSprite;
	    [SerializeField ]
	    private UISprite[] BackGroundSprite;

	    //エフェクト
	    [SerializeField]
		private EffectManager effectManager;
		[SerializeField]
		private ParticleSystem[] buttonEffects;
		/// <summary>
		/// NEW markers per slot, switched by ButtonSpriteColorChenge and returned by
		/// NewLabelReturn.
		/// </summary>
		[SerializeField]
		private UILabel[] NewSkillLabel;
		private int emitCount=17;

		//スキルの現在効果時間
		public float[] skillTime = new float[6];
		//スキルの発動時間のmax値
		private float[] skillTimeMax = new float[]{30f,1f,30f,30f,1f,30f};

		//影分身のカウント数
		private float shadowCloneCount=0;
		//影分身のmax数
		private float  shadowCloneCountMax=5;
		//影分身一度の生成待機時間
	    private float shadowOneWaitTime=0.1f;
		//UI色
	    //実質white
	    private Color wainColor=Color.white;
	    //無視色
	    private Color ingoreBUColor=new Color(0.5f,0.5f,0.5f,1);
	    //HelperIcon色
	    private Color graficSleet=new Color(1f,1f,1f,0.5f);

		//StringDataとは違うもの。
	    FsharpUnityLibrary.FsharpSampleClass fshapSample = new FsharpUnityLibrary.FsharpSampleClass ();

	    //プレイヤーレベルアップ関係の計算を補助するやーつ
	    private BigInteger playerLevelUpCost= new BigInteger (1);
	    private BigInteger playerLevelUpAttackValue= new BigInteger (1);
	    private BigInteger playerLevelUpAttackValuePlusOne= new BigInteger (1);
	    private BigInteger LevelUpCostPow = new BigInteger(0);
	    private BigInteger LevelUpAttackValuePow=new BigInteger(0);

	    //スキルの表示まわりで利用する%やCuttnoのやーつ
	    private string[] skillValueDight=new string[] {"%","%","%","%","%Cut","回",string.Empty};
	    //多言語化verの↑
	    private string[] skillValueDight_en = new string[] {"%","%","%","%","%Cut",string.Empty,string.Empty};

	    //ダメージの表示まわりUILabel
	    [SerializeField]
	    private UILabel PlayerDpsLabel;
	    [SerializeField]
	    private UILabel HelperDpsLabel;

	    //プレステージへのNEWラベル
	    [HideInInspector]
	    public bool prestageNewLabelFlag = false;
   
      // (player,int(nextLVL),bool)=>BigInteger
      // Playerのレベルアップ時にいるお金を決める
      public BigInteger PlayerLevelUpCostDecide(Player player,int level,bool powDataSave){
    	// The price is read straight from the HeroCost table for the given level, with -1 in the
    	// position where the skill lookup passes the skill's id.
    	return stringDataScript.BigIntegerDataGet(level,BigIntegerGetType.HeroCost,-1);
      }

      // (player,int(nextLVL),bool)=>BigInteger
      // Playerのレベルアップ時のパワーアップ倍率を決める
      public BigInteger PlayerLevelUpPowerUpValue(Player player,int level,bool powDataSave){
      	Debug.Log("aaaaaaaa"+stringDataScript.BigIntegerDataGet(level,BigIntegerGetType.HeroAttack,-1));
      	Debug.Log(level);
    	// Returns the damage added by reaching the given level, read from the HeroAttack table.
    	return stringDataScript.BigIntegerDataGet(level,BigIntegerGetType.HeroAttack,-1);
      }

	  // (playerSkill,int(nextLVL),bool)=>BigInteger
      // スキルのアップデート時にお金を決める
      public BigInteger PlayerSkillLevelUpCostDecide(PlayerSkill playerskill,int level,bool powDataSave){
    	// Looked up per skill id and level in the HeroSkill table; PlayerSkillUp adds it to the
    	// price just paid.
    	return stringDataScript.BigIntegerDataGet(level,BigIntegerGetType.HeroSkill,playerskill.id);
      }

      //(int(id),int(playerSkill.level))=>BigInteger
      //スキルのアップデートによる効果の上昇を決める
      public BigInteger PlayerSkillLevelUpValueDecide(int num,int skillLevel){
		// Gives a skill's effect at a level from a linear formula per skill number; the panel
		// subtracts two levels to show the gain of one upgrade.
		int value=0;
		//カスタマイズ良
		//各スキルの効果上昇値
		//クリティカル
		if (num == 0) {
			// Example: level 3 gives 30*3+20 = 110 and level 2 gives 80, so each level adds 30.
			value = (30 * skillLevel) + 20;
		//タップ連打
		} else if (num == 1) {
			// Example: level 2 gives 70*3 = 210, which SkillUse_1 later uses as its base damage.
			value = 70 * (skillLevel+1);
		//支援
		} else if (num == 2) {
			value = (25* skillLevel) + 100;
		//炸裂撃
		} else if (num == 3) {
			value = (3*skillLevel)+1;
		//凄撃
		} else if (num == 4) {
			value = (3*skillLevel)+7;
		//短縮
		} else if (num == 5) {
			value = (2*skillLevel)+1;
		//影分身(仮実装)
		}else if(num == 6){
			// Skill 6 keeps a fixed value of 1 at every level.
			value=1;
		} else {
			Debug.LogError ("unknown skill num");
			// Unknown numbers log an error and fall back to 1 instead of throwing.
			value = 1;
		}
		return new BigInteger (value);
      }


	  //player,BigInteger=>Bool
	  //プレイヤーのレベルアップ処理
	  public bool PlayerLevelUp(Player player,ref BigInteger money){
			 //現在実装しているプレイヤーの最大LVLの取得
			if (player.level >= PlayerLevelMax) {//LevelUP不可能
				// At the cap nothing is charged and the player is not changed.
				return false;
			} else {
				var wait_money = player.NextLevelUpCost;
				if (money >= wait_money) {
					money -= wait_money;
					// LevelUpCost keeps the price just paid, and the next price is built on top of
					// it, so prices accumulate. Example: paying 100 with a table value of 50 sets
					// the next price to 150.
					player.LevelUpCost = wait_money;
					player.OnetapDamege += player.NextLevelUpDamege;
					// The level is raised before the next price and damage are computed, so level
					// + 1 below means the level after this new one.
					player.level += 1;
					player.NextLevelUpCost = player.LevelUpCost + PlayerLevelUpCostDecide(player, player.level + 1, true);
					player.NextLevelUpDamege = PlayerLevelUpPowerUpValue(player, player.level + 1, true);
					return true;
				} else {
					// Too little money leaves both the money and the player untouched.
					return false;
				}
			}
      }

      // (int(スキル番号))
      //スキルボタンのエフェクト処理
      public void ButtonEffect(int num){
		
		// num is a slot index into SkillSprite; effect 0 appears at that icon's position.
		effectManager.EffectCreate (0, SkillSprite [num].transform.position, 5);

      }

      //(PlayerSkill,BigInt)=>Bool
      //スキルの上昇処理
      public bool PlayerSkillUp(PlayerSkill upSkill,ref BigInteger money){
		//解放済み判定
		if (!upSkill.unlocked) {
			// A locked skill is refused by this method even when the money would cover it.
			return false;
		}
		//スキルレベルの上限
		//最大レベル判定
		if (upSkill.level >= playerSkillLevelMax) {
			return false;
		} else {
			var wait_money=upSkill.NextlevelUpMoneyValue;
			if (wait_money <= money) {
				// The value is computed for level + 1 before the level is raised, so once the
				// increment runs, value matches the new level.
				upSkill.value=PlayerSkillLevelUpValueDecide(upSkill.id, upSkill.level+1);
				upSkill.levelUpMoneyValue=wait_money;
				money -=wait_money;
				// Pricing works as in PlayerLevelUp: the next price is the price just paid plus
				// the table cost for the level after this one.
				upSkill.level+=1;
				// 上げられた分の金額を記入
				upSkill.NextlevelUpMoneyValue=upSkill.levelUpMoneyValue+PlayerSkillLevelUpCostDecide(upSkill, upSkill.level+1,true);
				return true;
			} else {
				return false;
			}
		}
      }

      // (player)=>bool
      // 解放されてないスキルがあったら解放する
      public bool PlayerSkillUnlockCheck(Player player){
		// Counts the skills whose unlock level the player has reached.
		int skillNum = player.playerSkills.Length;
		int equalsOrLess=0;//プレイレベルがスキルの解放レベル以下という判定の数
		for (int i = 0; i < skillNum; i++) {
			if (player.playerSkills [i].playerLevelUnlock <= player.level) {
				equalsOrLess++;
			}
		}
		// The stored count only rises, so true comes back only on the call where another skill
		// becomes available. The skills' own unlocked flags are set later by LockSkillMasking from
		// this count.
		if (player.UnlockSkillCount < equalsOrLess) {
			player.UnlockSkillCount = equalsOrLess;
			return true;
		} else {
			return false;
		}
      }

      // (Player)
      // Lv1以上スキルのボタンを使用化にする
      public void PlayerSkillInvaButtonActive(Player player){
	    // Shows the cooldown overlay's parent for levelled skills and hides it for level-0 skills;
	    // here i indexes SkillRevivalTimeLabel directly, with no slot offset.
	    for (int i = 0; i < player.playerSkills.Length-1; i++) {
	    	//Lv1以上スキルのMask解除
			if (player.playerSkills [i].level > 0) {
		    SkillRevivalTimeLabel [i].transform.parent.gameObject.SetActive (true);
			} else {
		    SkillRevivalTimeLabel [i].transform.parent.gameObject.SetActive (false);
			}
		}

      }

      // (Player)
      // 未解放スキルのボタンのマスク処理
      public void LockSkillMasking(Player player){
		// Unlocks by array position: the first UnlockSkillCount entries are unlocked and the rest
		// are locked. ManeySprite is shifted by one because slot 0 is the player row.
		for(int i=1;i<player.playerSkills.Length+1;i++){
			if(i-1<player.UnlockSkillCount){
				player.playerSkills[i-1].unlocked=true;
            	ManeySprite[i].enabled=true;
			}else{
				player.playerSkills[i-1].unlocked=false;
				ManeySprite[i].enabled=false;
			}
		}
      }
     

      // (int(スキル番号),int(スキルの現在復帰時間),int(最大スキル復帰時間),Color(文字色))
      // スキルの復帰時間表示を更新する
      public void PlayerRevivalTimeLabelUpdate(int num,int time,int timeMax,Color textColor){
		// With time left, shows the formatted countdown and fills the overlay by the elapsed
		// fraction. Example: time 10 of 40 gives a fill of 1 - 0.25 = 0.75.
		if (time > 0) {
			SkillRevivalTimeLabel[num].enabled=true;
			string time_data = gameManager.TimeFormatChenge (time,false);
			SkillRevivalTimeLabel [num].text = time_data;
			SkillRevivalTimeLabel [num].gradientBottom = textColor;
			SkillRevivalTimeSprite [num].fillAmount = (1- ((float)time / (float)timeMax));
		} else {
			// At zero the label hides and the overlay is drawn full.
			SkillRevivalTimeLabel[num].enabled=false;
			SkillRevivalTimeSprite[num].fillAmount=1;
		}
      }
      



      
      // (int,PlayerSkill)=>Bool
      // スキル発動時の処理とコルーチンからスキルの処理実際に待機
      public bool SkillInvocation(int id ,PlayerSkill playerSkill){
		// skillTimeMax sets 30 seconds for the timed buffs and 1 for ids 1 and 4, whose coroutines
		// run a fixed sequence and zero their own timer.
		skillTime [id] = skillTimeMax[id];
		// The coroutine is found by a name built from the id, and only ids 0 to 5 have a SkillUse_
		// method here. The string form passes playerSkill as its single argument.
		StartCoroutine ("SkillUse_"+id,playerSkill);
		// Returns true on every call.
		return true;
      }

      //(Playre,BigInt)=>Bool
      //移行かのスプライトの色の変化
	  public bool ButtonSpriteColorChenge(Player player,BigInteger money){
		// Colours slot 0 by whether the player can afford the next level, and each skill slot by
		// its unlock state, price and level. Returns whether any NEW marker was shown.
		bool isPossible = false;
		//レベルアップボタン
		if (money < player.NextLevelUpCost) {
			ButtonSprite [0].color = ingoreBUColor;
			BackGroundSprite [0].color = wainColor;
		} else {
			ButtonSprite [0].color = wainColor;
			BackGroundSprite [0].color = wainColor;
			//現在実装しているプレイヤーの最大LVLの取得
			if (player.level >= PlayerLevelMax) {
				// Even when the player can afford it, the player button is dimmed at the level
				// cap.
				ButtonSprite [0].color = ingoreBUColor;
			}
		}

		//スキルボタン
		for(int i=1;i<player.playerSkills.Length+1;i++){
			//解放されているか？
			if (player.playerSkills[i-1].unlocked) {//している
				PlayerSkill wait_skill=player.playerSkills[i-1];
				BigInteger wait_money = wait_skill.NextlevelUpMoneyValue;
				SkillSprite [i].color = Color.white;
				if (money < wait_money) {
					ButtonSprite [i].color = ingoreBUColor;
				} else {
					ButtonSprite [i].color = wainColor;
				}
				BackGroundSprite [i].color = wainColor;
				//new 表記のOnFFの切り替え
				if (player.playerSkills [i - 1].level <= 0) {
					//影分身は特別な処理(Newみせない処理)
				if(player.playerSkills [i-1].id!=6||!prestageNewLabelFlag){
					// An unlocked level-0 skill shows NEW, except skill id 6 while
					// prestageNewLabelFlag is set. Any such slot makes the method return true,
					// whether or not it is affordable.
					gameManager.NewLabelActiveChenge (true,NewSkillLabel[i]);
						//押せるボタンは黄色い表示
						if (money >= wait_money) {
							// Yellow marks a NEW skill the player can already afford; it overrides
							// the normal colour but not the MAX check below.
							ButtonSprite [i].color = Color.yellow;
						}
						isPossible = true;
					}else{
					gameManager.NewLabelActiveChenge (false,NewSkillLabel[i]);
					}
				} else {
					gameManager.NewLabelActiveChenge (false,NewSkillLabel[i]);
				}
				//MAX
				if (player.playerSkills [i - 1].level >= playerSkillLevelMax) {
					// Applied last, so a maxed skill stays dimmed whatever the money.
					ButtonSprite [i].color = ingoreBUColor;
				}
			} else {
				//解放されていない
				ButtonSprite [i].color = ingoreBUColor;
				BackGroundSprite [i].color = ingoreBUColor;
				// A locked skill's icon is drawn half-transparent.
				SkillSprite [i].color = graficSleet;
				gameManager.NewLabelActiveChenge (false,NewSkillLabel[i]);
			}
		}
		return isPossible;
    }

    // (Player,PlayerSkill)
    // スキル情報を更新する
    public void PlayerSkillInfoRewrite(Player player,PlayerSkill[] playerSkill){
		//Player情報更新
		SkillLevelLabel[0].text ="Lv."+ player.level;
		// The damage shown is cookPlusAttackDamege, not OnetapDamege.
		SkillNowValueLebel[0].text = "DMG "+gameManager.ChengeDigitM(player.cookPlusAttackDamege);


		//現在ののLevelがMAXかどうか調べ
		if (player.level < PlayerLevelMax) {
			//最大レベルでないとき
			var bigintWord = gameManager.ChengeDigitM(player.NextLevelUpDamege*new BigInteger(cookingManager.cooks[(int)CookingEffectType.allDamageUp].effectValue)*new BigInteger(cookingManager.cooks[(int)CookingEffectType.tapDamageUp].effectValue)/new BigInteger(10000));
			// The preview multiplies the next level's damage by the allDamageUp and tapDamageUp
			// effect values and divides by 10000, truncating. Example: 200 * 110 * 120 / 10000 =
			// 264. Text longer than five characters pushes DMG onto a second line.
			if (bigintWord.Length > 5) {
				SkillLevelUpResultLabel [0].text = "+" + bigintWord + "\n                DMG";
			} else {
				SkillLevelUpResultLabel [0].text = "+" + bigintWord + " DMG";
			}
			SkilllevelUpCostMoneyLabel [0].text = gameManager.ChengeDigitM (player.NextLevelUpCost);
		} else {
			//最大レベルのとき
			SkillLevelUpResultLabel [0].text =string.Empty;
			//NextLevelCost
			SkilllevelUpCostMoneyLabel[0].text="MAX";
		}


		// Level labels read the playerSkill argument, while the loop bound and everything else
		// read player.playerSkills.
		for(int i=1,loopNum=player.playerSkills.Length+1;i<loopNum;i++){
			//Lv0スキルはラベルデータを更新しない
			if (playerSkill [i-1].level > 0) {
				SkillLevelLabel[i].text ="Lv."+ playerSkill [i-1].level;//レベル
			} else {
				SkillLevelLabel[i].text =string.Empty;
			}
			//各スキルの次のアップデートでかかるお金
			BigInteger nextLevelUpCost=player.playerSkills[i-1].NextlevelUpMoneyValue;

			//各スキルの次のアップデートでの効果増加数

			//解放済みスキルがあるか？あった
			if (player.playerSkills[i-1].unlocked) {


				// The shown gain is value(level) - value(level - 1), with position i-1 used as the
				// skill number. Example for position 0 at level 3: 110 - 80 = 30.
				BigInteger opeValue = PlayerSkillLevelUpValueDecide(i-1, player.playerSkills[i-1].level) - PlayerSkillLevelUpValueDecide(i-1, player.playerSkills[i-1].level-1);
				string skillValueNownum = player.playerSkills[i-1].value.ToString();
				// Skill id 6 shows its name with no number.
				if (player.playerSkills [i - 1].id == 6) {
					skillValueNownum = string.Empty;
				}
				// The language setting on picks the Japanese text; otherwise English is used.
				if (settingManager.SettingOn [(int)SettingType.Language]) {
					// The suffix arrays hold seven entries indexed by skill position, one per
					// skill slot.
					SkillNowValueLebel [i].text = player.playerSkills[i-1].name+"  "+skillValueNownum+skillValueDight [i-1];
				} else {
					SkillNowValueLebel [i].text = player.playerSkills[i-1].name_en+"  "+skillValueNownum+skillValueDight_en [i-1];
				}
				//スキルレベルがmaxか?
				if (player.playerSkills[i-1].level >= playerSkillLevelMax) {
					if (settingManager.SettingOn [(int)SettingType.Language]) {

						SkilllevelUpCostMoneyLabel[i].text="MAX";
					} else {
						SkilllevelUpCostMoneyLabel[i].text="MAX";
					}
					SkillLevelUpResultLabel [i].text = string.Empty;
				//一回以上レベルを上げているかどうか?
				} else if (player.playerSkills[i-1].level > 0) {
					// A levelled skill shows its next price and the gain with its unit.
					SkilllevelUpCostMoneyLabel [i].text = gameManager.ChengeDigitM (nextLevelUpCost);
					if (settingManager.SettingOn [(int)SettingType.Language]) {
						SkillLevelUpResultLabel [i].text = "+" + opeValue+skillValueDight[i-1];
					} else {
						SkillLevelUpResultLabel [i].text = "+" + opeValue+skillValueDight_en[i-1];
					}
				} else {//未解放かどうか?
					if (settingManager.SettingOn [(int)SettingType.Language]) {
						// Unlocked but still at level 0: the button shows the release price and no
						// gain.
						SkilllevelUpCostMoneyLabel [i].text = "解放\n" + gameManager.ChengeDigitM (nextLevelUpCost);
						SkillLevelUpResultLabel [i].text = string.Empty;
					} else {
						SkilllevelUpCostMoneyLabel [i].text = "Release\n" + gameManager.ChengeDigitM (nextLevelUpCost);
						SkillLevelUpResultLabel [i].text = string.Empty;
					}
				}
				//ない
			} else {
				// A locked skill shows only the player level that unlocks it.
				SkillNowValueLebel[i].text =string.Empty;
				SkillLevelUpResultLabel[i].text=string.Empty;
				//日本語表示かどうか?
				if (settingManager.SettingOn [(int)SettingType.Language]) {
					SkilllevelUpCostMoneyLabel[i].text="Lv."+player.playerSkills[i-1].playerLevelUnlock+"\nで解放";
				} else {
					SkilllevelUpCostMoneyLabel[i].text="Unlock\nLv."+player.playerSkills[i-1].playerLevelUnlock+string.Empty;
				}
			}
		}
    }
      
      // (int,bool)=>void
      // idのスキル発動中エフェクトを発現・削除
      public void SkillUseIconColorChenge(int num,bool clear){
		// clear restores white; otherwise the icon takes the same grey used for dimmed buttons.
		if (clear) {
			SkillUseIconSprite[num].color= Color.white;
		} else {
			SkillUseIconSprite[num].color=ingoreBUColor;
		}

      }

      // (Player)
      // DPS情報を更新
      public void DPSInfoRewrite(Player player){
		//現在のダメージ量
		PlayerDpsLabel.text=gameManager.ChengeDigitM(player.realAttackDamege);//現在ののダメージ
		// The helper figure is helperDpsSum plus the player's own Dps.
		HelperDpsLabel.text=gameManager.ChengeDigitM(gameManager.helperDpsSum+player.Dps);
      }

	  // (int)=>UIlabel
	  // 指定したスキルへのnewUILabelを返す処理
	  public UILabel NewLabelReturn(int num){
		// num is a slot index, so skill k's label is at k + 1, as in ButtonSpriteColorChenge.
		return NewSkillLabel [num];
      }

	  //(PlayerSkill)
	  //クリティカルスキル
		IEnumerator SkillUse_0 (PlayerSkill playerSkill){
			// The amount is captured once so that exactly the same amount is removed at the end,
			// even if the skill's value changes during the buff.
			var upValue =playerSkill.value;
			gameManager.tapDamageMagnification +=upValue;//スキル分のバフの代入
			Debug.Log("gameManager.tapDamageMagnification"+gameManager.tapDamageMagnification);
			gameManager.TapDamegeRecalculation ();

			playerSkill.effectiveTime = playerSkill.effectiveTimeMax;
			//発動時のエフェクト
			effectManager.EffectCreate (2, battleManager.ReturnPlayerSpritePosi (),-1,skillTime[0]);
				
			// Counts skillTime[0] down by frame time; writing to skillTime[0] elsewhere lengthens
			// or ends the buff.
			while(true){
				skillTime[0]-=Time.deltaTime;
				if(skillTime[0]<=0){
					break;
				}
				yield return null;
			}
			// Removing the buff and recomputing tap damage belong together, as at the start.
			gameManager.tapDamageMagnification -=upValue;//スキルのバフ解除
			gameManager.TapDamegeRecalculation ();
		}
	   //(PlayerSkill)
	  //連打スキル
		IEnumerator SkillUse_1 (PlayerSkill playerSkill){
			// Holds back the normal attack motion until the end of this sequence.
			battleManager.notPlayerAttackMotion = true;
			playerSkill.effectiveTime = 1;
			//元の位置に戻すための値
			float originX=32.6f;
			//player
			GameObject oura=(GameObject)Instantiate(effectManager.PrefabDataReturn(5),battleManager.ReturnPlayerSpritePosi(), Quaternion.identity);
			oura.transform.parent=battleManager.ReturnPlayerSPriteTrans();
			oura.transform.localScale = Vector3.one;

			var playerSprite=battleManager.ReturnPlayerSPriteTrans().GetComponent<SpriteRenderer>();
			float colorTime = 0;
			while(true){
				// colorTime * 3.3 reaches about 1 at 0.3 seconds, so the sprite is fully red as
				// the loop ends.
				playerSprite.color=Color.Lerp(Color.white,Color.red,colorTime*3.3f);
				yield return null;
				colorTime+=Time.deltaTime;
				if(colorTime>=0.3f){
					break;
				}
			}
			// Slides the player to local x -400 over 0.5 seconds, matched by the wait below.
			iTween.MoveTo(battleManager.ReturnPlayerSPriteTrans().gameObject,iTween.Hash("x",-400,"time",0.5f,"islocal",true,"easetype", iTween.EaseType.easeInQuad));
			yield return new WaitForSeconds (0.5f);
			effectManager.EffectCreate (6,battleManager.ReturnEnemyPosi(),-1,-1);
			//スキルダメージ計算
			var rand = Random.Range (0, 101);
			var dmg = playerSkill.value;
			if (rand <= 33) {
				dmg = dmg *new BigInteger(150)/new BigInteger(100);
			}else if(rand<=66){
				dmg = dmg *new BigInteger(50)/new BigInteger(100);
			}
			gameManager.TapAttack (dmg,3);
			gameManager.GamePanelShake (25, 0.2f);
			Destroy (oura);
			playerSprite.color=Color.white;
			// Jumps to x 400 on the opposite side and tweens back to originX, so the player
			// re-enters from there.
			battleManager.ReturnPlayerSPriteTrans().localPosition=new Vector3(400,battleManager.ReturnPlayerSPriteTrans().localPosition.y,0);
			iTween.MoveTo(battleManager.ReturnPlayerSPriteTrans().gameObject,iTween.Hash("x",originX,"time",0.3f,"islocal",true,"easetype", iTween.EaseType.easeInQuad));
			yield return new WaitForSeconds (0.3f);
			// Clears the timer here, since this skill has no countdown loop.
			skillTime[1] = 0;
			battleManager.notPlayerAttackMotion = false;
		}
	  //(PlayerSkill)
	  //支援スキル
		IEnumerator SkillUse_2 (PlayerSkill playerSkill){
			var upValue=playerSkill.value;
			gameManager.helperDamageMagnification += upValue;//スキル分加算
			playerSkill.effectiveTime = playerSkill.effectiveTimeMax;
			// The effect appears only over helpers above level 0, but the magnification above
			// applies either way.
			PlayerHelper[] helpers = gameManager.HelpeInfoReturn ();

			//味方の頭上に炎のエフェクトが出る
			for (int i = 0; i < helpers.Length; i++) {
				if (helpers [i].level > 0) {
					effectManager.EffectCreate (7, helperAttackManager.HelperPositionRetuen (i), -1, skillTime [2]);
				}
			}
			//炎のエフェクト消す
			while(true){
				skillTime[2]-=Time.deltaTime;
				if(skillTime[2]<=0){
					break;
				}
				yield return null;
			}
			// The captured amount is removed once the countdown ends.
			gameManager.helperDamageMagnification -= upValue;//スキルの効果時間がすぎたら減算する
		}
		//(PlayerSkill)
		//炸裂スキル
		IEnumerator SkillUse_3(PlayerSkill playerSkill){
			var upValue=playerSkill.value;
			gameManager.dropMoneyMagnification += upValue;//スキル倍率加算
			playerSkill.effectiveTime = playerSkill.effectiveTimeMax;
			effectManager.EffectCreate (8, battleManager.ReturnPlayerSpritePosi (),-1,skillTime[3]);
			while(true){
				skillTime[3]-=Time.deltaTime;
				if(skillTime[3]<=0){
					break;
				}
				yield return null;
			}
			gameManager.dropMoneyMagnification -= upValue;
		}

		//(PlayerSKill)
		//凄撃
		IEnumerator SkillUse_4 (PlayerSkill playerSkill){
			playerSkill.effectiveTime = 1;
			// Two effects at the enemy, 0.5 and 0.1 seconds apart, come before the HP cut, so the
			// whole sequence takes 0.6 seconds.
			effectManager.EffectCreate (9, battleManager.ReturnEnemyPosi (),3,1);
			yield return new WaitForSeconds (0.5f);
			effectManager.EffectCreate (10, battleManager.ReturnEnemyPosi (),15, 1);
			yield return new WaitForSeconds (0.1f);
			gameManager.EnemyHPCut (playerSkill.value);//凄撃だけ即発動スキル
			// Clears its own timer, as SkillUse_1 does.
			skillTime[4] = 0;
		}

		//(PlaySkill)
		//短縮
		IEnumerator SkillUse_5 (PlayerSkill playerSkill){
			var upValue=playerSkill.value;
			Debug.Log("upValue"+upValue);
			// Raises tapCyecleCount for the duration; the captured amount is subtracted after the
			// countdown.
			gameManager.tapCyecleCount  += upValue;//スキル倍率加算
			playerSkill.effectiveTime = playerSkill.effectiveTimeMax;
			effectManager.EffectCreate (4, battleManager.ReturnPlayerSpritePosi (),-1,skillTime[5]);
			while(true){
				skillTime[5]-=Time.deltaTime;
				if(skillTime[5]<=0){
					break;
				}
				yield return null;
			}
			gameManager.tapCyecleCount  -= upValue;
		}

}

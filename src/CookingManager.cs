/*
 * Tracks ingredient counts and the level, timer and effect of each dish, and draws the cooking
 * buttons. CookingStart checks ingredients and that the dish is idle, spends the level-scaled
 * amounts and starts its timer. CookingTimeDown counts timers down; when a dish finishes, it
 * raises the level, recomputes the effect through CookingEffectUpdate and refreshes the UI.
 * CookInfoWrite redraws every button from the shared arrays, with button i showing cooks[i].
 */
using UnityEngine;
using System;

public class CookingManager: MonoBehaviour {

	[SerializeField]
	private MyGameManager gameManager;
	[SerializeField]
	private HelperManager helperManager;
	[SerializeField]
	private SettingManager settingManager;
	[SerializeField]
	private SkillManager skillManager;
	[SerializeField]
	private CookButton[] cookButton;

	/// <summary>
	/// Owned ingredient counts, indexed by the material ids stored in Cook.useMaterialId.
	/// </summary>
	public int[] haveSozaiNum = new int[20];
	public string[] sozaiName = new string[20];
	public string[] aozaiName_eg = new string[20];
	public int[] haveCooks = new int[20];

	/// <summary>
	/// Dish slots; slot i is drawn by cookButton[i], and slot indexes also pick helpers and the
	/// cooking-time effect.
	/// </summary>
	public Cook[] cooks = new Cook[20];

	/// <summary>
	/// Half-transparent black used to dim sprites.
	/// </summary>
	private Color graficSleet = new Color (0, 0, 0, 0.5f);

	/// <summary>
	/// Returns false with nothing changed when the dish cannot start; otherwise it spends
	/// ingredients, sets the timer and redraws all buttons.
	/// </summary>
	public bool CookingStart(int num)
	{
		if (CookCreateAbleCheck (num) == false)return false;



		// Ingredients are taken at the scaled amount that the check compares against.
		for (int i = 0; i < cooks [num].useMaterialId.Length; i++) {
			haveSozaiNum [cooks [num].useMaterialId [i]] -= MaterialNeedValue (num, i);
		}
		int timeMax = cooks [num].cookingTimeMax * (cooks[num].level+1);
		// Slot 19 scales every cooking time by its effectValue as a percent, e.g. base 60 at level
		// 2 gives 180, and an effectValue of 90 turns that into 162. It stays at least 1 second, so
		// the dish still finishes when the percent has fallen to zero or below.
		timeMax = Math.Max (timeMax * cooks [(int)CookingEffectType.CookingTimeDown].effectValue / 100, 1);
		cooks [num].cookingTime = timeMax;

		CookInfoWrite ();
		return true;
	}

	/// <summary>
	/// A dish can start only when every ingredient amount is covered and its timer is zero, so a
	/// dish that is cooking cannot restart.
	/// </summary>
	private bool CookCreateAbleCheck(int num)
	{
		for (int i = 0; i < cooks [num].useMaterialId.Length; i++) {

			if (MaterialNeedValue(num,i)>haveSozaiNum [cooks [num].useMaterialId [i]]) {
				return false;
			}
		}

		if (cooks [num].cookingTime > 0)
			return false;

		return true;
	}

	public void CookingTimeDown (int vaule)
	{
		for (int i = 0; i < cooks.Length; i++) {
			CookingTimeDown (vaule, i);
		}
	}
	/// <summary>
	/// Idle dishes are skipped. When the time reaches zero or below, the overshoot is dropped, the
	/// level rises by one, and the effect, player info and buttons are refreshed.
	/// </summary>
	public void CookingTimeDown (int vaule,int i)
	{
		
			if (cooks [i].cookingTime > 0) {
				cooks [i].cookingTime-=vaule;
				cookButton [i].cookingTimeLabel.text = gameManager.TimeFormatChenge(cooks [i].cookingTime, true);
				if (cooks [i].cookingTime <= 0) {
					cooks [i].cookingTime = 0;
					cookButton [i].cookingTimeLabel.text = string.Empty;
					cooks[i].level++;
					CookingEffectUpdate (i);
					gameManager.playerHelperAllInfoWrite ();
					gameManager.playerSkillAllInfoWrite ();
					CookInfoWrite ();
					if (i < 10) {
						gameManager.playerHelperAllInfoWrite ();
					}
			}
		}

	}

	/// <summary>
	/// Recomputes effectValue from effectValueSource and the level; adding 100 turns the value into
	/// a percent multiplier, e.g. source 5 at level 3 gives 115.
	/// </summary>
	public void CookingEffectUpdate (int num)
	{
		if (cooks[num].cookingEffect == CookingEffectType.tapDamageUp) {
			cooks [num].effectValue = cooks [num].effectValueSource * cooks [num].level + 100;
			gameManager.TapDamegeRecalculation ();
		} else if (cooks[num].cookingEffect == CookingEffectType.allDamageUp) {
			cooks [num].effectValue = cooks [num].effectValueSource * cooks [num].level + 100;
			gameManager.TapDamegeRecalculation ();

		} else if (cooks [num].cookingEffect == CookingEffectType.helperAllDpsUp) {
			cooks [num].effectValue = cooks [num].level;
		} else if (cooks [num].cookingEffect == CookingEffectType.getCoinVaule) {
			cooks [num].effectValue = cooks [num].effectValueSource * cooks [num].level + 100;
		} else if (cooks [num].cookingEffect == CookingEffectType.bossCoinVaule) {
			cooks [num].effectValue = cooks [num].effectValueSource * cooks [num].level + 100;
		} else if (cooks [num].cookingEffect == CookingEffectType.rareEnemyEncountUp) {
			cooks [num].effectValue = cooks [num].effectValueSource * cooks [num].level;
		} else if (cooks [num].cookingEffect == CookingEffectType.criticalRateUp) {
			cooks [num].effectValue = cooks [num].effectValueSource * cooks [num].level;
		} else if (cooks [num].cookingEffect == CookingEffectType.criticalDamageUp) {
			cooks [num].effectValue = cooks [num].effectValueSource * cooks [num].level + 100;
		} else if (cooks [num].cookingEffect == CookingEffectType.MaterialDropUp) {
			cooks [num].effectValue = cooks [num].effectValueSource * cooks [num].level + 1;
		} else if (cooks [num].cookingEffect == CookingEffectType.CookingTimeDown) {
			// Shrinks with level, e.g. source 10 at level 2 gives 80, the percent CookingStart
			// applies to cooking times.
			cooks [num].effectValue = 100 - cooks [num].effectValueSource * cooks [num].level;
		} else if ((int)cooks [num].cookingEffect < 10) {
			
			var helper = gameManager.HelpeInfoReturn();

			helper[num].CookingPowerUpValue = cooks [num].effectValueSource * cooks [num].level + 100;
			helperManager.HelperDpsToAttackPoint(helper[num]);
		} else {
			Debug.LogError ("unknown cooking num code is not set = " + num);
		}
	}

	public void CookInfoWrite()
	{
		// Loops over the button count but also indexes cooks, so cooks must be at least as long as
		// cookButton.
		for (int i = 0; i < cookButton.Length; i++) {
			if (cooks [i].level == 0) {
				cookButton [i].cookingLevelLabel.text = string.Empty;
				// The language setting on picks the Japanese texts.
				if (settingManager.SettingOn [(int)SettingType.Language]) {
					cookButton [i].cookingNameLabel.text = cooks [i].descriptionJp;
				} else {
					cookButton [i].cookingNameLabel.text = cooks [i].descriptionEn;
				}
			} else {
				// The shown percent is source times level, without the 100 base that
				// CookingEffectUpdate adds.
				cookButton [i].cookingLevelLabel.text = "LV." + cooks [i].level.ToString ();
				if (settingManager.SettingOn [(int)SettingType.Language]) {
					cookButton [i].cookingNameLabel.text =
						cooks [i].descriptionJp + "  現在 " + cooks [i].effectValueSource * cooks [i].level + "%";
				} else {
					cookButton [i].cookingNameLabel.text =
						cooks [i].descriptionEn + "  current " + cooks [i].effectValueSource * cooks [i].level + "%";
				}
			}
			// Indexes useMaterialId by sprite position, so each dish needs at least as many
			// material ids as its button has sprites.
			for (int j = 0; j < cookButton [i].materialSprite.Length; j++) {

				Debug.Log (MaterialNeedValue (i, j) +"///"+ haveSozaiNum [cooks [i].useMaterialId [j]]);	
				if (MaterialNeedValue(i,j)<=haveSozaiNum [cooks [i].useMaterialId [j]]) {
					cookButton [i].materialSprite [j].color = Color.white;
				} else {
					cookButton [i].materialSprite [j].color = graficSleet;
				}
			}
			// Sprite names are one-based: slot 0 uses "cook_1" and material id 0 uses "sozai_1".
			cookButton [i].cookSprite.spriteName = "cook_" + (i + 1).ToString ();
			for (int j = 0; j < cookButton [i].materialInfoLabel.Length; j++) {
				
				cookButton [i].materialInfoLabel [j].text = haveSozaiNum [cooks [i].useMaterialId [j]] + "/" + MaterialNeedValue(i,j);
				cookButton [i].materialSprite [j].spriteName = "sozai_" + (cooks[i].useMaterialId[j]+1).ToString();

			}

			// Cyan while cooking, yellow when the dish can start, grey otherwise; a grey dish
			// stays undimmed once it has been cooked.
			if (cooks [i].cookingTime > 0) {
				cookButton [i].cookingButtonSprite.color = new Color (0, 1, 1);
				cookButton [i].BackGroundSprite.color = Color.white;
				cookButton [i].cookSprite.color = Color.white;
			} else if (CookCreateAbleCheck (i)==true) {
				cookButton [i].cookingButtonSprite.color = new Color (1, 1, 0);
				cookButton [i].BackGroundSprite.color = Color.white;
				cookButton [i].cookSprite.color = Color.white;
			} else {
				cookButton [i].cookingButtonSprite.color = new Color (0.5f, 0.5f, 0.5f);
				cookButton [i].BackGroundSprite.color =  new Color (0.5f, 0.5f, 0.5f);
				if (cooks [i].level > 0) {
					cookButton [i].cookSprite.color = Color.white;
				} else {
					cookButton [i].cookSprite.color = graficSleet;
				}
			}
		}
	}

	/// <summary>
	/// Level 0 needs the base amount; after that floor(base × (level+1) × 2.25), e.g. base 4 needs
	/// 18 at level 1 and 27 at level 2.
	/// </summary>
	private int MaterialNeedValue(int num,int materialNum)
	{
		if (cooks [num].level == 0) {
			return cooks [num].useMaterialVaule [materialNum];
		} else {
			return (int)Math.Floor ((cooks [num].useMaterialVaule [materialNum] * (cooks [num].level + 1)*2.25d));
		} 
	}



}

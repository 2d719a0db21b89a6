using UnityEngine;
using System;
using Cross;
using LitJson;

/// <summary>
/// Static facade that sends game history and progress values to the history server; callers pass
/// plain ints and enum values.
/// </summary>
public static class Service
{

	/// <summary>
	    /// Inserts history of Billing.
	    /// </summary>
	    /// <param name="before">Before Value.</param>
	    /// <param name="after">After Value.</param>
	public static JsonOperation InsertBillingHistory(BillingType billingUseType, int before, int after)
	{
		// Operation is created and then started here, so the caller gets one already in flight and
		// must not start it again.
		var p = JsonManager.Create(
			url: "http://api.clicker.example:8080/ClickerWeb/rest/history/insertCommonHistory",
			success: null,
			failure: null,
			@finally: null,
			parameter: new object[] {
				"type", (int)CommonHistoryType.Billing,
				"string01", Utility.GenerateId, //GenerateId
				"string02", null, //string02
				"string03", null, //string03
				"int01", (int)billingUseType, //BillingUseType
				"int02", before, //int02
				"int03", after, //int03
				"int04", null, //int04
				"int05", null, //int05
				"int06", null, //int06
				"int07", null, //int07
				"int08", null, //int08
				"int09", null, //int09
				"int10", null, //int10
				"int11", null, //int11
				"int12", null, //int12
				"int13", null, //int13
				"int14", null, //int14
				"int15", null, //int15
				"int16", null, //int16
				"int17", null, //int17
				"int18", null, //int18
				"int19", null, //int19
				"int20", null, //int20
				"int21", null, //int21
				"int22", null, //int22
				"int23", null, //int23
				"int24", null, //int24
				"int25", null, //int25
				"int26", null, //int26
				"int27", null, //int27
				"int28", null, //int28
				"int29", null, //int29
				"int30", null //int30
			});
		// Callbacks are all null, so the returned operation is the only way to observe the
		// outcome.
		p.Start();
		return p;
	}

	/// <summary>
	    /// Inserts history of Achievement.
	    /// </summary>
	    /// <param name="achievementType">Achievement Type</param>
	public static JsonOperation InsertAchievementHistory(AchievementType achievementType)
	{
		// Same endpoint and layout as the billing history; only type 3 and int01 tell the record
		// apart.
		var p = JsonManager.Create(
			url: "http://api.clicker.example:8080/ClickerWeb/rest/history/insertCommonHistory",
			success: null,
			failure: null,
			@finally: null,
			parameter: new object[] {
				"type", (int)CommonHistoryType.Achievement,
				"string01", Utility.GenerateId, //GenerateId
				"string02", null, //string02
				"string03", null, //string03
				"int01", (int)achievementType, //AchievementType
				"int02", null, //int02
				"int03", null, //int03
				"int04", null, //int04
				"int05", null, //int05
				"int06", null, //int06
				"int07", null, //int07
				"int08", null, //int08
				"int09", null, //int09
				"int10", null, //int10
				"int11", null, //int11
				"int12", null, //int12
				"int13", null, //int13
				"int14", null, //int14
				"int15", null, //int15
				"int16", null, //int16
				"int17", null, //int17
				"int18", null, //int18
				"int19", null, //int19
				"int20", null, //int20
				"int21", null, //int21
				"int22", null, //int22
				"int23", null, //int23
				"int24", null, //int24
				"int25", null, //int25
				"int26", null, //int26
				"int27", null, //int27
				"int28", null, //int28
				"int29", null, //int29
				"int30", null //int30
			});
		p.Start();
		return p;
	}

	/// <summary>
	   /// Updates of Billing.
	   /// </summary>
	   /// <param name="value">Value</param>
	public static void UpdateBilling(int value)
	{
		Cross.Service.UpdateInt01(value, null, null, null);
	}

	/// <summary>
	   /// Updates of Stage.
	   /// </summary>
	   /// <param name="value">Value</param>
	public static void UpdateStage(int value)
	{
		Cross.Service.UpdateInt02(value, null, null, null);
	}

	/// <summary>
	   /// Updates of Restart.
	   /// </summary>
	   /// <param name="value">Value</param>
	public static void UpdateRestart(int value)
	{
		Cross.Service.UpdateInt03(value, null, null, null);
	}

	/// <summary>
	   /// Updates of TapDamage.
	   /// </summary>
	   /// <param name="value">Value</param>
	   /// <param name="numberUnit">NumberUnit</param>
	public static void UpdateTapDamage(int value, NumberUnit numberUnit)
	{
		// Value and unit are sent as two separate updates, int04 and int05, so the server only
		// gets the full amount when both arrive.
		Cross.Service.UpdateInt04(value, null, null, null);
		Cross.Service.UpdateInt05((int)numberUnit, null, null, null);
	}

	/// <summary>
	    /// Updates of DamagePerSecond.
	    /// </summary>
	    /// <param name="value">Value</param>
	    /// <param name="numberUnit">NumberUnit</param>
	public static void UpdateDamagePerSecond(int value, NumberUnit numberUnit)
	{
		// Second pair of slots, int06 and int07, holds the value and its NumberUnit.
		Cross.Service.UpdateInt06(value, null, null, null);
		Cross.Service.UpdateInt07((int)numberUnit, null, null, null);
	}

	/// <summary>
	    /// Updates of Coin.
	    /// </summary>
	    /// <param name="value">Value</param>
	    /// <param name="numberUnit">NumberUnit</param>
	public static void UpdateCoin(int value, NumberUnit numberUnit)
	{
		// Third pair, int08 and int09; the unit is sent as its enum's integer value.
		Cross.Service.UpdateInt08(value, null, null, null);
		Cross.Service.UpdateInt09((int)numberUnit, null, null, null);
	}
}

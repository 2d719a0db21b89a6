/*
 * Adapts game values to StagePlayStatus's long history calls. Each method passes its arguments on
 * by position and fills every slot it does not use with null.
 */
using Cross;

/// <summary>
/// プレイ状況の履歴。ゲームの値をStagePlayStatusとPlayStatusの枠に順に渡す
/// </summary>
public class StagePlayStatusClicker : StagePlayStatus {

	public void Finish(int resultType, int int08, int int09, int int10, int int11, NumberUnit int12, int int13, NumberUnit int14, int int15, NumberUnit int16, int int17, NumberUnit int18){
		// resultType becomes a StageResultType, each NumberUnit is passed as its integer value,
		// and the two slots after resultType are null.
		Finish((Cross.Service.StageResultType)resultType, null, null, int08, int09, int10, int11, (int)int12, int13, (int)int14, int15, (int)int16, int17, (int)int18,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
	}

	public void Stage10Finish(CommonHistoryType commonHistoryType, string string02, string string03, int int01, int int02, int int03, int int04, int int05, int int06, int int07, int int08){
		Stage10Finish(commonHistoryType, string02, string03, int01, int02, int03, int04, int05, int06, int07, int08,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
	}
}

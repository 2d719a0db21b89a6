using System;

namespace Cross {
	/// <summary>
	/// プレイステータス
	/// </summary>
	public abstract class StagePlayStatus : PlayStatus {
		/// <summary>
		/// ステージID
		/// </summary>
		protected int stageId = 0;

		/// <summary>
		/// ステージバージョン
		/// </summary>
		protected int stageVer = 0;

		/// <summary>
		/// プレイ開始
		/// </summary>
		/// <param name="stageId">プレイしたステージID</param>
		/// <param name="stageVer">プレイしたステージバージョン</param>
		public virtual void Play(int stageId, int stageVer) {
			// base.Play runs first so that the timer resets before the stage fields are set.
			base.Play();
			this.stageId = stageId;
			this.stageVer = stageVer;
		}

		/// <summary>
		/// プレイ終了(プレイ終了してない場合のみ処理)
		/// </summary>
		/// <param name="resultType">プレイ結果</param>
		/// <param name="success">成功時のデリゲート</param>
		/// <param name="failure">失敗時のデリゲート</param>
		/// <param name="finally">完了時のデリゲート</param>
		public virtual void Finish(Service.StageResultType resultType, string string02, string string03, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			if(!this.play) {
				return;
			}

			// play stays set here: base.Finish checks it, then clears it and stops the timer.
			// int01 to int03 flag the result as 1, or null when it does not apply; for example, a
			// Failure sends int02 = 1 and leaves int01 and int03 null.
			int? int01 = resultType == Service.StageResultType.Success ? 1 : default(int?);
			int? int02 = resultType == Service.StageResultType.Failure ? 1 : default(int?);
			int? int03 = resultType == Service.StageResultType.Interruption ? 1 : default(int?);
			// The truncated seconds go only to the slot for the result: Success uses int04,
			// Failure int05 and Interruption int06.
			int? int04_1 = (int)time;

			int? int04 = resultType == Service.StageResultType.Success ? int04_1 : default(int?);
			int? int05 = resultType == Service.StageResultType.Failure ? int04_1 : default(int?);
			int? int06 = resultType == Service.StageResultType.Interruption ? int04_1 : default(int?);

			// int07 is never filled, so caller values start at int08 and go through to int30.
			base.Finish(
				CommonHistoryType.Stage,
				string02,
				string03,
				int01,
				int02,
				int03,
				int04,
				int05,
				int06,
				int08,
				int09,
				int10,
				int11,
				int12,
				int13,
				int14,
				int15,
				int16,
				int17,
				int18,
				int19,
				int20,
				int21,
				int22,
				int23,
				int24,
				int25,
				int26,
				int27,
				int28,
				int29,
				int30,
				success,
				failure,
				@finally
			);
		}
	}
}

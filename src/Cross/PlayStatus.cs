/*
 * Abstract MonoBehaviour that counts elapsed play time and reports the end of one play to the
 * server. Play resets the time and hooks Timer into the update delegate, which Unity's per-frame
 * Update runs; Pause and Resume unhook and rehook it. Finish and Stage10Finish act only while play
 * is set; they clear it and the delegate, then pass the values to Service.InsertCommonHistory with
 * Utility.GenerateId and two null arguments. Finish sends the elapsed whole seconds as int01,
 * while Stage10Finish takes int01 from its caller.
 */
using System;
using UnityEngine;

namespace Cross {
	/// <summary>
	/// プレイステータス
	/// </summary>
	public abstract class PlayStatus : MonoBehaviour {
		/// <summary>
		/// プレイ時間
		/// </summary>
		protected float time = 0.0f;

		/// <summary>
		/// 更新メソッドデリゲート
		/// </summary>
		protected Action update;

		/// <summary>
		/// プレイ終了してないか？
		/// </summary>
		protected bool play = false;

		/// <summary>
		/// プレイ開始
		/// </summary>
		public virtual void Play() {
			this.time = 0;
			// Removing before adding keeps Timer subscribed once, so calling Play twice does not
			// make time grow twice per frame.
			this.update -= this.Timer;
			this.update += this.Timer;
			this.play = true;
		}

		/// <summary>
		/// 更新処理
		/// </summary>
		private void Update() {
			// The delegate is null after Finish or after Pause when nothing else is subscribed, so
			// the check skips the call.
			if(this.update != null) {
				this.update();
			}
		}

		/// <summary>
		/// 秒カウント
		/// </summary>
		protected void Timer() {
			// Time.deltaTime is the seconds since the last frame, so time builds up in seconds.
			this.time += Time.deltaTime;
		}

		/// <summary>
		/// ポーズ
		/// </summary>
		public void Pause() {
			this.update -= this.Timer;
		}

		/// <summary>
		/// 再開
		/// </summary>
		public void Resume() {
			// This is the same remove-then-add as in Play, so Resume without a prior Pause does
			// not double the rate.
			this.update -= this.Timer;
			this.update += this.Timer;
		}

		/// <summary>
		/// プレイ終了(プレイ終了してない場合のみ処理)
		/// </summary>
		/// <param name="commonHistoryType">プレイタイプ</param>
		/// <param name="success">成功時のデリゲート</param>
		/// <param name="failure">失敗時のデリゲート</param>
		/// <param name="finally">完了時のデリゲート</param>
		public virtual void Finish(CommonHistoryType commonHistoryType, string string02, string string03, int? int02, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			if(!this.play) {
				return;
			}

			// Clearing play first makes any later call return early, so the history is sent once
			// per Play. Nulling update also stops Timer.
			this.play = false;
			this.update = null;
			// The cast truncates toward zero, so 12.9 seconds is sent as 12.
			int? int01 = (int)time;

			Service.InsertCommonHistory(
				(int)commonHistoryType,
				Utility.GenerateId,
				null,
				null,
				int01,
				int02,
				int03,
				int04,
				int05,
				int06,
				int07,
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

		/// <summary>
		/// プレイ終了(プレイ終了してない場合のみ処理)
		/// </summary>
		/// <param name="commonHistoryType">プレイタイプ</param>
		/// <param name="success">成功時のデリゲート</param>
		/// <param name="failure">失敗時のデリゲート</param>
		/// <param name="finally">完了時のデリゲート</param>
		public virtual void Stage10Finish(CommonHistoryType commonHistoryType, string string02, string string03, int? int01, int? int02, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			if(!this.play) {
				return;
			}

			// The play-once rule from Finish applies here too, but the elapsed time is not sent.
			this.play = false;
			this.update = null;

			Service.InsertCommonHistory(
				(int)commonHistoryType,
				Utility.GenerateId,
				null,
				null,
				int01,
				int02,
				int03,
				int04,
				int05,
				int06,
				int07,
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

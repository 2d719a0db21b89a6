/*
 * Posts a form to one URL in a coroutine on the given MonoBehaviour, then calls success or
 * failure, followed by finally. A request counts as failed on timeout, on a transport error, or
 * when its JSON is unreadable or has a false status. Error is null only on success.
 */
using System;
using System.Collections;
using UnityEngine;
using LitJson;

namespace Cross {
	/// <summary>
	/// サーバーへの一回の通信
	/// </summary>
	public class JsonOperation {
		/// <summary>
		/// timeLimitが無い時の待機時間(秒)
		/// </summary>
		public const float DefaultTimeLimit = 10f;

		private MonoBehaviour monoBehaviour;
		private string url;
		private float timeLimit;
		private Action<JsonOperation> success;
		private Action<JsonOperation> failure;
		private Action<JsonOperation> @finally;
		private object[] parameter;

		/// <summary>
		/// 受信したテキスト
		/// </summary>
		public string Text {
			get;
			private set;
		}

		/// <summary>
		/// 失敗の理由(成功時はnull)
		/// </summary>
		public string Error {
			get;
			private set;
		}

		public JsonOperation(MonoBehaviour monoBehaviour, string url, float? timeLimit, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, object[] parameter) {
			this.monoBehaviour = monoBehaviour;
			this.url = url;
			this.timeLimit = timeLimit ?? DefaultTimeLimit;
			this.success = success;
			this.failure = failure;
			this.@finally = @finally;
			// A null parameter array is treated as empty, so no fields are sent.
			this.parameter = parameter ?? new object[0];
		}

		/// <summary>
		/// 通信開始
		/// </summary>
		public void Start() {
			// In Unity the coroutine stops if this MonoBehaviour is destroyed or deactivated, and
			// then no callback runs.
			monoBehaviour.StartCoroutine(Connect());
		}

		private IEnumerator Connect() {
			// キーと値の組で送る。どちらかがnullの組は送らない
			WWWForm form = new WWWForm();
			// The loop stops before a trailing unpaired entry. With 5 entries, pairs 0–1 and 2–3
			// are sent and entry 4 is dropped.
			for (int i = 0; i + 1 < parameter.Length; i += 2) {
				if (parameter[i] != null && parameter[i + 1] != null) {
					form.AddField(parameter[i].ToString(), parameter[i + 1].ToString());
				}
			}
			WWW www = new WWW(url, form);
			float startTime = Time.realtimeSinceStartup;
			while (!www.isDone) {
				// Real time is used, so the limit still holds when Time.timeScale is 0.
				if (Time.realtimeSinceStartup - startTime >= timeLimit) {
					break;
				}
				yield return null;
			}

			if (!www.isDone) {
				Error = "timeout";
			} else if (!string.IsNullOrEmpty(www.error)) {
				Error = www.error;
			} else {
				// Text is set only when the request completed without an error.
				Text = www.text;
				CommonJsonObject common = GetJson<CommonJsonObject>();
				if (common == null || !common.status) {
					Error = "status false";
				}
			}

			if (Error == null) {
				if (success != null) success(this);
			} else {
				Debug.Log("通信失敗 : " + url + " : " + Error);
				if (failure != null) failure(this);
			}
			if (@finally != null) @finally(this);
		}

		/// <summary>
		/// 受信したJsonを読む(無い時はnull)
		/// </summary>
		public T GetJson<T>() where T : class {
			if (string.IsNullOrEmpty(Text)) {
				return null;
			}
			try {
				return JsonMapper.ToObject<T>(Text);
			} catch (Exception e) {
				Debug.Log("Json読み込み失敗 : " + e.Message);
				return null;
			}
		}
	}

	/// <summary>
	/// サーバーから受け取るJsonの共通部分
	/// </summary>
	[Serializable]
	public class UtilityJsonObject : CommonJsonObject {
	}
}

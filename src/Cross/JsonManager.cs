using System;
using UnityEngine;

namespace Cross {
	/// <summary>
	/// サーバーとやり取りした時のJsonデータ
	/// </summary>
	[Serializable]
	public class CommonJsonObject {
		/// <summary>
		/// 処理が正常終了したかどうか
		/// </summary>
		public bool status = false;

		/// <summary>
		/// 最後まで取得したかどうか
		/// </summary>
		public bool eof = false;
	}

	/// <summary>
	/// Json管理
	/// </summary>
	public class JsonManager {
		/// <summary>
		/// MonoBehaviour
		/// </summary>
		public static MonoBehaviour MonoBehaviour {
			get;
			private set;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="monoBehaviour">MonoBehaviour</param>
		public static void Initialize(MonoBehaviour monoBehaviour) {
			// This must be called before Connect, because the stored MonoBehaviour is handed to
			// every JsonOperation.
			MonoBehaviour = monoBehaviour;
		}

		/// <summary>
		/// 外部から実行できる関数
		/// </summary>
		/// <param name="url">取得先URL</param>
		/// <param name="timeLimit">接続待機時間を変えたい場合に入力</param>
		/// <param name="success">成功時の処理</param>
		/// <param name="failure">失敗時の処理</param>
		/// <param name="finally">完了時の処理</param>
		/// <param name="parameter">パラメータ</param>
		public static JsonOperation Create(string url, float? timeLimit, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params object[] parameter) {
			return Connect(url, timeLimit, success, failure, @finally, parameter);
		}

		/// <summary>
		/// 外部から実行できる関数
		/// </summary>
		/// <param name="url">取得先URL</param>
		/// <param name="success">成功時の処理</param>
		/// <param name="failure">失敗時の処理</param>
		/// <param name="finally">完了時の処理</param>
		/// <param name="parameter">パラメータ</param>
		public static JsonOperation Create(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params object[] parameter) {
			// A null timeLimit is passed through to JsonOperation.
			return Create(url, null, success, failure, @finally, parameter);
		}

		/// <summary>
		/// 外部から実行できる関数(成功時の処理のみ登録)
		/// </summary>
		/// <param name="url">取得先URL</param>
		/// <param name="success">成功時の処理</param>
		/// <param name="parameter">パラメータ</param>
		public static JsonOperation Create(string url, Action<JsonOperation> success, params string[] parameter) {
			// This string[] overload can shadow the object[] overloads when the arguments are all
			// strings, so a call with only strings may pick this path.
			return Create(url, success, null, null, parameter);
		}

		/// <summary>
		/// 外部から実行できる関数
		/// </summary>
		/// <param name="url">取得先URL</param>
		/// <param name="parameter">パラメータ</param>
		public static JsonOperation Create(string url, params string[] parameter) {
			return Create(url, null, null, null, parameter);
		}

		/// <summary>
		/// 指定したURLに接続
		/// </summary>
		/// <param name="url">取得先URL</param>
		/// <param name="timeLimit">接続待機時間を変えたい場合に入力</param>
		/// <param name="success">成功時の処理</param>
		/// <param name="failure">失敗時の処理</param>
		/// <param name="finally">完了時の処理</param>
		/// <param name="parameter">パラメータ</param>
		public static JsonOperation Connect(string url, float? timeLimit, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params object[] parameter) {
			// A null or empty url logs a message and returns null instead of throwing, so callers
			// must check the result.
			if(string.IsNullOrEmpty(url)) {
				Debug.Log("urlが設定されていません。");
				return null;
			}
			return new JsonOperation(MonoBehaviour, url, timeLimit, success, failure, @finally, parameter);
		}

		/// <summary>
		/// 指定したURLに接続
		/// </summary>
		/// <param name="url">取得先URL</param>
		/// <param name="success">成功時の処理</param>
		/// <param name="failure">失敗時の処理</param>
		/// <param name="finally">完了時の処理</param>
		/// <param name="parameter">パラメータ</param>
		public JsonOperation Connect(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params object[] parameter) {
			// These instance overloads forward to the static Connect and use no instance state.
			return Connect(url, null, success, failure, @finally, parameter);
		}

		/// <summary>
		/// 指定したURLに接続(成功時の処理のみ登録)
		/// </summary>
		/// <param name="url">取得先URL</param>
		/// <param name="success">成功時の処理</param>
		/// <param name="parameter">パラメータ</param>
		public JsonOperation Connect(string url, Action<JsonOperation> success, params string[] parameter) {
			return Connect(url, success, null, null, parameter);
		}

		/// <summary>
		/// 指定したURLに接続
		/// </summary>
		/// <param name="url">取得先URL</param>
		/// <param name="parameter">パラメータ</param>
		public JsonOperation Connect(string url, params string[] parameter) {
			return Connect(url, null, null, null, parameter);
		}
	}
}

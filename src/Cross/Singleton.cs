/*
 * Keeps the first component of type T in Instance and across scene loads. Awake returns true for
 * any other component of that type, and false for that first one.
 */
using UnityEngine;

namespace Cross {
	/// <summary>
	/// シーンに一つだけ置くコンポーネント
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
		public static T Instance {
			get;
			private set;
		}

		/// <summary>
		/// 最初の一つを残してシーンをまたいで保持する。既に別の物がある時はtrue
		/// </summary>
		protected bool Awake() {
			if (Instance == null) {
				Instance = this as T;
				DontDestroyOnLoad(gameObject);
				return false;
			}
			return Instance != this;
		}
	}
}

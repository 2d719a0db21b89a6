/*
 * When base.Awake returns true and Instance is on another GameObject, this component is destroyed
 * and its GameObject is passed to GameObjectCustom.Destroy.
 */
using UnityEngine;

namespace Cross {
	/// <summary>
	/// 各シーンに一つだけしかないゲームオブジェクト
	/// </summary>
	public class UniqueGameobject : Singleton<UniqueGameobject>{
		/// <summary>
		/// Awakeメソッド
		/// </summary>
		void Awake() {
			if(base.Awake() && Instance.gameObject != this.gameObject) {
				Destroy(this);
				GameObjectCustom.Destroy(this.gameObject);
			}
		}
	}
}

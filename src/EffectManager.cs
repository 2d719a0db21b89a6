/*
 * Instantiates effect prefabs by index under parent, can emit a burst of particles, and schedules
 * destruction. Nothing is created while stopEffect is true.
 */
using UnityEngine;

/// <summary>
/// エフェクトの生成。stopEffectの間は作らない
/// </summary>
public class EffectManager : MonoBehaviour {

	public Transform parent;
	public bool stopEffect;

	[SerializeField]
	private GameObject[] effectPrefabs;
	[SerializeField]
	private int playerAttackEffectId = 11;
	[SerializeField]
	private int enemyDeadEffectId = 12;
	// 時間指定が無いエフェクトの寿命
	[SerializeField]
	private float defaultLifeTime = 1f;

	public void EffectCreate(int id, Vector3 position, int emitCount){
		EffectCreate(id, position, emitCount, defaultLifeTime);
	}

	/// <summary>
	/// emitCountが-1なら粒子を出さない。timeが0より大きければその時間で消す
	/// </summary>
	public void EffectCreate(int id, Vector3 position, int emitCount, float time){
		if (stopEffect) {
			return;
		}
		// id must be a valid index into effectPrefabs.
		GameObject effect = (GameObject)Instantiate(effectPrefabs[id], position, Quaternion.identity);
		effect.transform.parent = parent;
		// Any negative count skips emission, and a prefab without a ParticleSystem simply appears.
		if (emitCount >= 0) {
			ParticleSystem particle = effect.GetComponent<ParticleSystem>();
			if (particle) {
				particle.Emit(emitCount);
			}
		}
		// With a time of 0 or less the effect is never destroyed here; the shorter overloads pass
		// defaultLifeTime.
		if (time > 0f) {
			Destroy(effect, time);
		}
	}

	public GameObject PrefabDataReturn(int id){
		return effectPrefabs[id];
	}

	public void PlayerAttackEffectCreate(Vector3 position){
		EffectCreate(playerAttackEffectId, position, 5);
	}

	public void EnemyDeadEffectCreate(Vector3 position){
		EffectCreate(enemyDeadEffectId, position, 10);
	}
}

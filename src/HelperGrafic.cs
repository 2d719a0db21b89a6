/*
 * Inspector settings for one helper's visuals: animator, idle tween scale and time, attack effect
 * prefab, spawn point, scale and delays.
 */
using UnityEngine;

public class HelperGrafic : MonoBehaviour
{
    public Animator animator;
    public ParticleSystem[] effects;
    public int effectEmitCount;
    public float effectEmitDelay;
	public Vector2 iTweenScale;
	public float iTweenTime = 0;
	public float helperAttackDamageDelay = 0;
	public GameObject attackEffectPrefab;
	public Transform effectCreatePosition;
	public Vector3 localScale;
    public Transform GraficCenter;
}

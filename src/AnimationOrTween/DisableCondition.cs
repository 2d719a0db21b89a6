/*
 * Signed disable rules: -1 after reverse, 1 after forward, 0 never disables.
 */
using UnityEngine;


namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}

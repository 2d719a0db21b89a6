/*
 * Password key states: setting a new key, re-keying, or rejecting.
 */
using UnityEngine;

internal enum PassWordState {
	NewSetKey,
	ReKey,

	RejectKey,
}

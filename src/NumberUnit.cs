/*
 * Number unit suffixes in ascending order: None is 0, k is 1, m is 2, and so on up to m31 at 33.
 */
using UnityEngine;


public enum NumberUnit {
	None,
	/// <summary>
	/// ３桁目単位の略。Kは１０の３乗なので１０００を表す。
	/// </summary>
	k,
	/// <summary>３桁目単位の略。３０桁分の一つ。</summary>
	m, m1, m2, m3, m4,

	m5, m6, m7, m8, m9,

	m10, m11, m12, m13, m14,

	m15, m16, m17, m18, m19,

	m20, m21, m22, m23, m24,

	m25, m26, m27, m28, m29,

	m30, m31
}

/*
 * CyecleCheck wraps a scrolled NGUI panel between two heights. Below appaerPosi the panel jumps to
 * underPosi, and above underPosi + 0.05 it jumps to appaerPosi. Each jump also sets the clip
 * offset's y so the clipped region matches the new position.
 */
using UnityEngine;

public class UIGridScroolScycler : MonoBehaviour {
	[SerializeField]
	UIPanel uipanel;
	[SerializeField]
	float appaerPosi;
	[SerializeField]
	float underPosi;
	[SerializeField]
	float appaerClipPosi;
	[SerializeField]
	float underClipPosi;
	[SerializeField]
	bool enabel;
	
	

	
	void CyecleCheck(){
		if (enabel) {
			if (uipanel.transform.localPosition.y < appaerPosi) {
				Vector3 v = uipanel.transform.localPosition;
				v.y = underPosi;
				uipanel.transform.localPosition = v;
				Vector2 v2 = uipanel.clipOffset;
				v2.y = underClipPosi;
				uipanel.clipOffset = v2;
			} else if(uipanel.transform.localPosition.y > underPosi + 0.05f) {
				Vector3 v = uipanel.transform.localPosition;
				v.y = appaerPosi;
				uipanel.transform.localPosition = v;
				Vector2 v2 = uipanel.clipOffset;
				v2.y = appaerClipPosi;
				uipanel.clipOffset = v2;
			}
		}
	}
}

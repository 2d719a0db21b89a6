/*
 * Fourteen input events, with True and False variants for hover, press, activate and select.
 */
using UnityEngine;

 namespace AnimationOrTween
 {

 	public enum Trigger
 	{
 		OnClick,
 		OnHover,
 		OnPress,
 		OnHoverTrue,
 		OnHoverFalse,
 		OnPressTrue,
 		OnPressFalse,
 		OnActivate,
 		OnActivateTrue,
 		OnActivateFalse,
 		OnDoubleClick,
 		OnSelect,
 		OnSelectTrue,
 		OnSelectFalse,
 	}
 }

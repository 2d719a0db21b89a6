/*
 * Exposes a public array of UISprite references and has no behaviour of its own.
 */
using UnityEngine;

public class UISpriteArrayRoot : MonoBehaviour {
	public UISprite[] SpriteElement;
}

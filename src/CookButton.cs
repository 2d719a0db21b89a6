/*
 * Only holds references to the labels and sprites of one cooking button; it has no behaviour of
 * its own.
 */
using UnityEngine;

/// <summary>
/// 料理ボタンの表示部品
/// </summary>
public class CookButton : MonoBehaviour {
	public UILabel cookingTimeLabel;
	public UILabel cookingLevelLabel;
	public UILabel cookingNameLabel;
	public UILabel[] materialInfoLabel;
	public UISprite[] materialSprite;
	public UISprite cookSprite;
	public UISprite cookingButtonSprite;
	public UISprite BackGroundSprite;
}

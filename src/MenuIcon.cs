/*
 * Menu icon kinds; the last member, length, equals the icon count of five, so it can size arrays
 * or bound loops.
 */
using UnityEngine;

public enum MenuIcon {
    /// <summary>プレイヤースキル</summary>
    playerSkill,

    /// <summary>ヘルパー</summary>
    helper,

    /// <summary>スキル</summary>
    skillInve,

    /// <summary>シールショップ→クリスタル購入へ</summary>
    buyCrystal,

    /// <summary>アチーブ</summary>
    achieve,

    /// <summary>アイコンの数</summary>
    length,
}

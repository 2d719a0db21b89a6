/*
 * Setting entries: sound, music, language, handedness, evaluation and ranking.
 */
using UnityEngine;

public enum SettingType {
	Se, Bgm, Language, Handedness, Evaluation, Ranking,
}

/*
 * Holds a serialized list of Unity TextAssets. It skips null entries, turns the first one with the
 * given name into a Texture2D through a ToTexture2D extension with trilinear filtering, and
 * returns null when no name matches.
 */
using System.Collections.Generic;

using UnityEngine;

using Cross;

namespace Cross.ScriptableObject {
  /// <summary>
  /// テキストアセットのScriptableObject
  /// </summary>
  public class TextAsset : UnityEngine.ScriptableObject {
    /// <summary>
    /// アセット
    /// </summary>
    public List<UnityEngine.TextAsset> asset;

    public TextAsset() {
    }

    public Texture2D GetTexture2D(string name) {
      for (int i = 0; i < asset.Count; i++) {
        if (asset[i] == null) {
          continue;
        }
        if (asset[i].name == name) {
          return asset[i].ToTexture2D(FilterMode.Trilinear);
        }
      }
      return null;
    }
  }
}

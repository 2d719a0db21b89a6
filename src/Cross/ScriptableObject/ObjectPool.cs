/*
 * Holds a serialized list of Unity assets and finds one by name: GetTexture2D skips null entries
 * and returns the first whose name matches and that is a Texture2D, or null when none does.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Cross;

namespace Cross.ScriptableObject {
  /// <summary>
  /// オブジェクトプールのScriptableObject
  /// </summary>
  public class ObjectPool : UnityEngine.ScriptableObject {
    public List<UnityEngine.Object> asset;

    public ObjectPool() {
    }

    public Texture2D GetTexture2D(string name) {
      for (int i = 0; i < asset.Count; i++) {
        if (asset[i] == null) {
          continue;
        }
        if (asset[i].name == name && asset[i] is Texture2D) {
          return asset[i] as Texture2D;
        }
      }
      return null;
    }
  }
}

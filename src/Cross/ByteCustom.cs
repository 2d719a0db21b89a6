using UnityEngine;

namespace Cross {
  /// <summary>
  /// Extensions for turning encoded image bytes into textures.
  /// </summary>
  public static class ByteCustom {
    /// <summary>
    /// byteからTexture2Dに変換
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static Texture2D ToTexture2D(this byte[] bytes) {
      return ToTexture2D(bytes, TextureFormat.ARGB32, FilterMode.Trilinear);
    }

    /// <summary>
    /// byteからTexture2Dに変換
    /// </summary>
    /// <param name="bytes">Byte配列</param>
    /// <param name="textureFormat">TextureFormat(defult = ARGB32)</param>
    /// <param name="filterMode">FilterMode(defult = Trilinear)</param>
    /// <returns></returns>
    public static Texture2D ToTexture2D(this byte[] bytes, TextureFormat textureFormat, FilterMode filterMode) {
      // A null or empty array gives null rather than an empty texture.
      if (bytes == null || bytes.Length <= 0) {
        return null;
      }
      // The 1x1 size is only a placeholder; LoadImage resizes the texture to the decoded image.
      Texture2D pic = new Texture2D(1, 1, textureFormat, false);
      pic.LoadImage(bytes);
      // The filter mode is set after loading, because LoadImage replaces the texture contents.
      pic.filterMode = filterMode;
      return pic;
    }
  }
}

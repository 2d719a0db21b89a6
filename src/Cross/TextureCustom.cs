using UnityEngine;

namespace Cross {
	/// <summary>
	/// Texture拡張メソッドクラス
	/// </summary>
	public static class TextureCustom {
		/// <summary>
		/// TextAssetをTexture2Dに変換
		/// </summary>
		/// <param name="textAsset">TextAsset</param>
		/// <param name="filterMode">FilterMode</param>
		public static Texture2D ToTexture2D(this TextAsset textAsset, FilterMode filterMode) {
			if (textAsset == null) {
				return null;
			}
			// The extension and static wrappers below all pass only the raw bytes on, and default
			// to RGBA32 where no format is given.
			return BytesToTexture2D(textAsset.bytes, filterMode);
		}

		/// <summary>
		/// TextAssetをTexture2Dに変換
		/// </summary>
		/// <param name="textAsset">TextAsset</param>
		/// <param name="textureFormat">TextureFormat</param>
		/// <param name="filterMode">FilterMode</param>
		public static Texture2D ToTexture2D(this TextAsset textAsset, TextureFormat textureFormat, FilterMode filterMode) {
			if (textAsset == null) {
				return null;
			}
			return BytesToTexture2D(textAsset.bytes, textureFormat, filterMode);
		}

		/// <summary>
		/// TextAssetをTexture2Dに変換
		/// </summary>
		/// <param name="textAsset">TextAsset</param>
		/// <param name="filterMode">FilterMode</param>
		public static Texture2D TextAssetToTexture2D(TextAsset textAsset, FilterMode filterMode) {
			if (textAsset == null) {
				return null;
			}
			return BytesToTexture2D(textAsset.bytes, filterMode);
		}

		/// <summary>
		/// TextAssetをTexture2Dに変換
		/// </summary>
		/// <param name="textAsset">TextAsset</param>
		/// <param name="filterMode">FilterMode</param>
		public static Texture2D BytesToTexture2D(TextAsset textAsset, FilterMode filterMode) {
			if (textAsset == null) {
				return null;
			}
			return BytesToTexture2D(textAsset.bytes, filterMode);
		}

		/// <summary>
		/// バイト列をTexture2Dに変換
		/// </summary>
		/// <param name="bytes">Bytes</param>
		/// <param name="filterMode">FilterMode</param>
		public static Texture2D BytesToTexture2D(byte[] bytes, FilterMode filterMode) {
			return BytesToTexture2D(bytes, TextureFormat.RGBA32, filterMode);
		}

		/// <summary>
		/// バイト列をTexture2Dに変換
		/// </summary>
		/// <param name="bytes">Bytes</param>
		/// <param name="textureFormat">TextureFormat</param>
		/// <param name="filterMode">FilterMode</param>
		public static Texture2D BytesToTexture2D(byte[] bytes, TextureFormat textureFormat, FilterMode filterMode) {
			if (bytes == null || bytes.Length <= 0) {
				return null;
			}
			// The 1x1 size is only a placeholder, because LoadImage resizes the texture to the
			// decoded image.
			var texture2d = new Texture2D(1, 1, textureFormat, false);
			// The LoadImage result is ignored, so bytes that are not a PNG or JPEG still return a
			// texture rather than null.
			texture2d.LoadImage(bytes);
			// The filter is set after loading so that the decoded image keeps it.
			texture2d.filterMode = filterMode;
			return texture2d;
		}
	}
}

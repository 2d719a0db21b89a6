/*
 * Destroy forwards to Unity's Object.Destroy. FileCustom.Create first makes any missing parent
 * folders; on any exception it logs and returns null, and otherwise the caller owns the stream.
 */
using System.IO;
using UnityEngine;

namespace Cross {
	public static class GameObjectCustom {
		public static void Destroy(GameObject gameObject) {
			Object.Destroy(gameObject);
		}
	}

	public static class FileCustom {
		/// <summary>
		/// フォルダが無ければ作ってファイルを作る。作れない時はnull
		/// </summary>
		public static FileStream Create(string path) {
			try {
				string directory = Path.GetDirectoryName(path);
				if (!string.IsNullOrEmpty(directory)) {
					Directory.CreateDirectory(directory);
				}
				return File.Create(path);
			} catch (System.Exception e) {
				Debug.Log("ファイルが作れない : " + path + " : " + e.Message);
				return null;
			}
		}
	}
}

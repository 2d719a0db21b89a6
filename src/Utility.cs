/*
 * Static helpers that expose device and app details, mostly forwarded straight from UserData.
 * GenerateId keeps one id in a text file under SaveStorageDirectory. DeviceId falls back through
 * several sources.
 */
using UnityEngine;
using System;
using System.IO;
using Cross;
using Cross.Android;

public static class Utility
{
	private const string DeviceIdKey = "Utility.DeviceIdKey";
	private const string GenerateIdFile = "GenerateId.txt";
	/// <summary>
	/// Only the GenerateId getter assigns this, each time the file is read.
	/// </summary>
	private static string generateId = string.Empty;

	public static bool Japanese {
		get {
			// The check ignores case, so "JP" and "Jp" also give true.
			return CountryCode.ToLower () == "jp";
		}
	}

	/// <summary>
	    /// 広告を配信バナーIDを取得する.
	    /// </summary>
	public static string AdvertisingId {
		get {
			return UserData.DeviceModel;
		}
	}

	/// <summary>
	    /// jsonserver_ClickerGameの「INSERT_NO」.
	    /// </summary>
	public static string GenerateId {
		get {
			// The path is plain concatenation, so SaveStorageDirectory needs a trailing separator.
			string path = Utility.SaveStorageDirectory + GenerateIdFile;
			Debug.Log ("GenerateId Read : " + path);
			if (File.Exists (path)) {
				using (var sr = new StreamReader (path)) {
					Utility.generateId = sr.ReadToEnd ();
					sr.Close ();
				}
				return Utility.generateId;
			}
			// With no file, null is returned and the cached field keeps its previous value.
			return null;
		}
		set {
			if (value == null) {
				// A null is stored as an empty file, so a later read returns an empty string, not
				// null.
				value = string.Empty;
			}
			string path = Utility.SaveStorageDirectory + GenerateIdFile;
			Debug.Log ("GenerateId Write : " + path);
			FileStream fs = FileCustom.Create (path);
			// The stream is closed at once so StreamWriter can reopen the path. The false argument
			// overwrites the file rather than appending.
			if (fs != null) {
				fs.Close ();
				using (StreamWriter sw = new StreamWriter (path, false)) {
					for (int i = 0, length = value.Length; i < length; i++) {
						sw.Write (value [i]);
					}
					sw.Close ();
				}
			}
		}
	}

	/// <summary>
	    /// Gets or sets the device identifier.
	    /// </summary>
	    /// <value>The device identifier.</value>
	public static string DeviceId {
		get {
			string strDeviceId = string.Empty;

			//AndroidのDeviceId
			strDeviceId = UserData.DeviceId;
			// Sources are tried in order: platform device id, then MAC address, then the stored
			// pref.
			if (!string.IsNullOrEmpty (strDeviceId)) {
				return strDeviceId;
			}

			//MacAddress
			strDeviceId = UserData.MacAddress;
			if (!string.IsNullOrEmpty (strDeviceId)) {
				return strDeviceId;
			}

			//pref
			strDeviceId = PlayerPrefs.GetString (DeviceIdKey, string.Empty);
			return strDeviceId;
		}
		set {
			PlayerPrefs.SetString (DeviceIdKey, value);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	    /// デバイスモデルを取得する.
	    /// </summary>
	public static string DeviceModel {
		get {
			return UserData.DeviceModel;
		}
	}

	/// <summary>
	    /// 国コードを取得する.
	    /// </summary>
	public static string CountryCode {
		get {
			return UserData.CountryCode;
		}
	}

	/// <summary>
	    /// 国コードを取得する(SIM).
	    /// </summary>
	public static string CountryCodeSim {
		get {
			return UserData.CountryCodeSim;
		}
	}

	/// <summary>
	    /// 国コードを取得する.
	    /// </summary>
	    /// <value>The country code.</value>
	public static string CountryCodeSimOrLanguage {
		get {
			return UserData.CountryCodeSimOrLanguage;
		}
	}

	/// <summary>
	    /// バージョンコードを取得する.
	    /// </summary>
	public static int VersionCode {
		get {
			return UserData.VersionCode;
		}
	}

	/// <summary>
	    /// バージョン名を取得する.
	    /// </summary>
	public static string VersionName {
		get {
			return UserData.VersionName;
		}
	}

	/// <summary>
	    /// ファイルのセーブディレクトリを取得する.
	    /// </summary>
	public static string SaveStorageDirectory {
		get {
			return UserData.SaveStorageDirectory;
		}
	}

	public static string GetDatabasesDirectory(string dbName)
	{
		return UserData.GetDatabasesDirectory(dbName);
	}
}

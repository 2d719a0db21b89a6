/*
 * Reads device and locale details from Unity's SystemInfo and Application and from the .NET
 * networking and culture APIs. Each property is worked out again on every read.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// 端末の情報。端末ではAndroidから、ここではエンジンとマシンから取る
	/// </summary>
	public static class UserData {
		public static string DeviceModel {
			get { return SystemInfo.deviceModel; }
		}

		public static string DeviceId {
			get { return SystemInfo.deviceUniqueIdentifier; }
		}

		public static string MacAddress {
			get {
				try {
					// Takes the first non-loopback interface that has a hardware address; if there
					// is none, or any exception is thrown, the result is an empty string.
					var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
					return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
				} catch (System.Exception) {
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// 国コード(カルチャの地域、無ければ言語)
		/// </summary>
		public static string CountryCode {
			get {
				string name = CultureInfo.CurrentCulture.Name;
				// For example, "ja-JP" gives "JP". A neutral name such as "ja" falls back to the
				// language and gives "JA", and the invariant culture, whose language is "iv",
				// gives "US".
				return name.Contains("-") ? new RegionInfo(name).TwoLetterISORegionName : CountryCodeSimOrLanguage;
			}
		}

		public static string CountryCodeSim {
			get { return CountryCode; }
		}

		public static string CountryCodeSimOrLanguage {
			get {
				string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				return language == "iv" ? "US" : language.ToUpper();
			}
		}

		public static int VersionCode {
			get {
				int code;
				// Only the first dotted part counts: "3.2.1" gives 3, and a part that is not a
				// number gives 0.
				return int.TryParse(Application.version.Split('.')[0], out code) ? code : 0;
			}
		}

		public static string VersionName {
			get { return Application.version; }
		}

		/// <summary>
		/// 保存先(区切り文字で終わる)
		/// </summary>
		public static string SaveStorageDirectory {
			// Trimming first leaves exactly one separator at the end, whether or not the path
			// already ended with one.
			get { return Application.persistentDataPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
		}

		public static string GetDatabasesDirectory(string dbName) {
			return Path.Combine(Application.persistentDataPath, dbName);
		}
	}
}

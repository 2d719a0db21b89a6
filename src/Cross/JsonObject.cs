using System;

namespace Cross {
	/// <summary>
	/// Mainテーブルから取得したデータ
	/// </summary>
	[Serializable]
	public class MainJsonObject : UtilityJsonObject {
		/// <summary>
		/// returnDataの配列
		/// </summary>
		public Data[] data;

		/// <summary>
		/// returnDataの詳細
		/// </summary>
		public class Data {
			/// <summary>
			/// idの値
			/// </summary>
			public int? id;

			/// <summary>
			/// int01の値
			/// </summary>
			public int? int01;

			/// <summary>
			/// int02の値
			/// </summary>
			public int? int02;

			/// <summary>
			/// int03の値
			/// </summary>
			public int? int03;

			/// <summary>
			/// int04の値
			/// </summary>
			public int? int04;

			/// <summary>
			/// int05の値
			/// </summary>
			public int? int05;

			/// <summary>
			/// int06の値
			/// </summary>
			public int? int06;

			/// <summary>
			/// int07の値
			/// </summary>
			public int? int07;

			/// <summary>
			/// int08の値
			/// </summary>
			public int? int08;

			/// <summary>
			/// int09の値
			/// </summary>
			public int? int09;

			/// <summary>
			/// int10の値
			/// </summary>
			public int? int10;

			/// <summary>
			/// string01の値
			/// </summary>
			public string string01;

			/// <summary>
			/// string02の値
			/// </summary>
			public string string02;

			/// <summary>
			/// string03の値
			/// </summary>
			public string string03;

			/// <summary>
			/// string04の値
			/// </summary>
			public string string04;

			/// <summary>
			/// string05の値
			/// </summary>
			public string string05;

			/// <summary>
			/// string06の値
			/// </summary>
			public string string06;

			/// <summary>
			/// string07の値
			/// </summary>
			public string string07;

			/// <summary>
			/// string08の値
			/// </summary>
			public string string08;

			/// <summary>
			/// string09の値
			/// </summary>
			public string string09;

			/// <summary>
			/// string10の値
			/// </summary>
			public string string10;

			/// <summary>
			/// datetime01の値
			/// </summary>
			public System.DateTime datetime01;

			/// <summary>
			/// datetime02の値
			/// </summary>
			public System.DateTime datetime02;

			/// <summary>
			/// datetime03の値
			/// </summary>
			public System.DateTime datetime03;
		}
	}

	/// <summary>
	/// サーバー時間を取得したデータ
	/// </summary>
	[Serializable]
	public class ServerJsonObject : UtilityJsonObject {
		/// <summary>
		/// サーバー時間
		/// </summary>
		public System.DateTime serverTime;
	}

	/// <summary>
	/// Userデータを取得した場合のデータ
	/// </summary>
	[Serializable]
	public class UserJsonObject : UtilityJsonObject {
		/// <summary>
		/// サーバーで管理しているユーザーID
		/// </summary>
		public int id;

		/// <summary>
		/// アプリ側で管理しているユーザーID
		/// </summary>
		public string generateId;

		/// <summary>
		/// サーバー、アプリ側で合致しているか確認するためのアプリで管理しているユーザーIDを暗号化したもの
		/// </summary>
		public string publicId;

		/// <summary>
		/// デバイスの言語
		/// </summary>
		public string countryCode;

		/// <summary>
		/// ユーザー名
		/// </summary>
		public string userName;

		/// <summary>
		/// Int01
		/// </summary>
		public int int01;

		/// <summary>
		/// Int02
		/// </summary>
		public int int02;

		/// <summary>
		/// Int03
		/// </summary>
		public int int03;

		/// <summary>
		/// Int04
		/// </summary>
		public int int04;

		/// <summary>
		/// Int05
		/// </summary>
		public int int05;

		/// <summary>
		/// Int06
		/// </summary>
		public int int06;

		/// <summary>
		/// Int07
		/// </summary>
		public int int07;

		/// <summary>
		/// Int08
		/// </summary>
		public int int08;

		/// <summary>
		/// Int09
		/// </summary>
		public int int09;

		/// <summary>
		/// Int10
		/// </summary>
		public int int10;

		/// <summary>
		/// 登録日時
		/// </summary>
		public System.DateTime insertDatetime;

		/// <summary>
		/// 登録日
		/// </summary>
		public System.DateTime insertDate;

		/// <summary>
		/// 更新日時
		/// </summary>
		public System.DateTime updateDatetime;
		
		/// <summary>
		/// 更新日
		/// </summary>
		public System.DateTime updateDate;

		/// <summary>
		/// アプリバージョン
		/// </summary>
		public int appVer;
		
		/// <summary>
		/// モデル
		/// </summary>
		public string model;
	}
}

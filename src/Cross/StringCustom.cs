using System;
using System.IO;
using System.Xml.Serialization;

namespace Cross {
	/// <summary>
	/// string拡張メソッドクラス
	/// </summary>
	public static class StringCustom {
		/// <summary>
		/// 置換文字
		/// </summary>
		public const string ReplaceWord = "#";

		/// <summary>
		/// 文字列の結合
		/// </summary>
		/// <param name="top">先頭</param>
		/// <param name="text">文字列</param>
		public static string Append(this string top, params string[] text) {
			// A null or empty head returns an empty string even when the tail parts have text, so
			// "".Append("a") gives "".
			if (string.IsNullOrEmpty(top) || text == null || text.Length <= 0) {
				return string.Empty;
			}

			var stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append(top);

			for (int i = 0, n = text.Length; i < n; i++) {
				// Null or empty parts are skipped rather than appended.
				if (string.IsNullOrEmpty(text[i])) {
					continue;
				}
				stringBuilder.Append(text[i]);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// 文字列の結合
		/// </summary>
		/// <param name="text">文字列</param>
		public static string Append(params string[] text) {
			if (text == null || text.Length <= 0) {
				return string.Empty;
			}

			var stringBuilder = new System.Text.StringBuilder();

			for (int i = 0, n = text.Length; i < n; i++) {
				if (string.IsNullOrEmpty(text[i])) {
					continue;
				}
				stringBuilder.Append(text[i]);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// 文字列の結合
		/// </summary>
		/// <param name="text">文字列</param>
		public static string Append(params object[] text) {
			if (text == null || text.Length <= 0) {
				return string.Empty;
			}

			var stringBuilder = new System.Text.StringBuilder();

			for (int i = 0, n = text.Length; i < n; i++) {
				// Null items are skipped before ToString is called; an item whose ToString is
				// empty adds nothing.
				if (text[i] == null || string.IsNullOrEmpty(text[i].ToString())) {
					continue;
				}
				stringBuilder.Append(text[i].ToString());
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// 同じであるか判定(大文字小文字は区別しない)
		/// </summary>
		/// <param name="a">文字列A</param>
		/// <param name="b">文字列b</param>
		public static bool CompareLikeSize(this string a, string b) {
			// The ignoreCase overload uses the current culture, and two nulls compare equal.
			return string.Compare(a, b, true) == 0;
		}

		/// <summary>
		/// 左から指定した文字数を切り出し
		/// </summary>
		/// <param name="target">対象文字列</param>
		/// <param name="length">文字数</param>
		public static string SubstringLeft(this string target, int length) {
			// A length longer than the string returns the whole string; a negative length throws.
			if (length <= target.Length) {
				return target.Substring(0, length);
			}
			return target;
		}

		/// <summary>
		/// 文字列の途中から残りを切り出し
		/// </summary>
		/// <param name="target">対象文字列</param>
		/// <param name="start">文字列の開始位置（位置は1から始まる）</param>
		public static string SubstringMiddle(this string target, int start) {
			// start is 1-based, so "abc".SubstringMiddle(2) gives "bc"; start 0 or less throws,
			// and start past the end gives empty.
			if (start <= target.Length) {
				return target.Substring(start - 1);
			}
			return string.Empty;
		}

		/// <summary>
		/// 文字列の途中から指定した文字数を切り出し
		/// </summary>
		/// <param name="target">対象文字列</param>
		/// <param name="start">文字列の開始位置（位置は1から始まる）</param>
		/// <param name="length">文字数</param>
		public static string SubstringMiddle(this string target, int start, int length) {
			if (start <= target.Length) {
				// If the span runs past the end, the rest from start is returned, so
				// "abcde".SubstringMiddle(4, 5) gives "de".
				if (start + length - 1 <= target.Length) {
					return target.Substring(start - 1, length);
				} else {
					return target.Substring(start - 1);
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// 右から指定した文字数を切り出し
		/// </summary>
		/// <param name="target">対象文字列</param>
		/// <param name="length">文字数</param>
		public static string SubstringRight(this string target, int length) {
			// "abcde".SubstringRight(2) gives "de"; a length longer than the string returns it
			// whole.
			if (length <= target.Length) {
				return target.Substring(target.Length - length);
			}
			return target;
		}

		/// <summary>
		/// 文字列が含まれているか調査
		/// </summary>
		/// <param name="target">対象文字列</param>
		/// <param name="word">含まれているか調査したい文字列</param>
		/// <returns></returns>
		public static bool HasString(this string target, string word) {
			if (string.IsNullOrEmpty(word) || string.IsNullOrEmpty(target)) {
				return false;
			}
			// IndexOf(string) is culture-sensitive here, not ordinal.
			return target.IndexOf(word) >= 0;
		}

		/// <summary>
		/// 文字列置換
		/// </summary>
		/// <param name="before">置き換え前文字列</param>
		/// <param name="after">置き換え後文字列</param>
		public static string OrderReplace(this string before, params string[] after) {
			if (string.IsNullOrEmpty(before)) {
				return before;
			}
			if (after == null || after.Length <= 0) {
				return before;
			}

			// Placeholders are "#0", "#1" and so on, and they are replaced from the highest index
			// down, so "#10" is swapped before "#1" could match its start.
			for (int i = after.Length - 1; i >= 0; i--) {
				// A null or empty value leaves its placeholder in the text.
				if (string.IsNullOrEmpty(after[i])) {
					continue;
				}
				before = before.Replace(StringCustom.ReplaceWord + i, after[i]);
			}
			return before;
		}

		/// <summary>
		/// ToXmlObjectメソッド(型制限付き)
		/// </summary>
		public static T ToXmlObject<T>(this string objectData) {
			return (T)ToXmlObject(objectData, typeof(T));
		}

		/// <summary>
		/// Xmlデータからオブジェクトに変換
		/// </summary>
		public static object ToXmlObject(this string objectData, Type type) {
			var serializer = new XmlSerializer(type);
			object result;
			// Invalid XML or a type mismatch throws from Deserialize; nothing is caught here.
			using (TextReader reader = new StringReader(objectData)) {
				result = serializer.Deserialize(reader);
			}
			return result;
		}

		/// <summary>
		/// 置換クラス
		/// </summary>
		public class Replace {
			/// <summary>
			/// 置く前文字列
			/// </summary>
			public string Old { get; private set; }

			/// <summary>
			/// 置く換え文字列
			/// </summary>
			public string New { get; private set; }

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="old">置く前文字列</param>
			/// <param name="new">置く換え文字列</param>
			public Replace(string old, string @new) {
				this.Old = old;
				this.New = @new;
			}

			/// <summary>
			/// 取得した文字列を置換処理して返る
			/// </summary>
			/// <param name="source">取得した文字列</param>
			public string ToReplace(string source) {
				if (string.IsNullOrEmpty(source)) {
					return string.Empty;
				}
				return source.Replace(this.Old, this.New);
			}

			/// <summary>
			/// 取得した文字列の逆置換をして返る
			/// </summary>
			/// <param name="source">取得した文字列</param>
			public string ToReverseReplace(string source) {
				if (string.IsNullOrEmpty(source)) {
					return string.Empty;
				}
				// This undoes ToReplace only when the original text had no New of its own, because
				// every New is turned back into Old.
				return source.Replace(this.New, this.Old);
			}
		}
	}
}

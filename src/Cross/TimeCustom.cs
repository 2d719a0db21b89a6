using System;

namespace Cross {
	/// <summary>
	/// DateTime拡張メソッドクラス
	/// </summary>
	public static class TimeCustom {
		/// <summary>
		/// 現在取得したTicks
		/// </summary>
		public static long NowTicks {
			get {
				// Local time, not UTC, so values jump when the clock or time zone changes.
				return DateTime.Now.Ticks;
			}
		}

		/// <summary>
		/// TicksからDateTimeを取得
		/// </summary>
		public static DateTime TicksToDateTime(long ticks) {
			return new DateTime(ticks);
		}
	}
}

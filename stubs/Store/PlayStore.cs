// Stand-in for the app store's billing service (not rebuilt): every purchase answers unpaid.
// Only a test's own call to AnswerPaidForTests makes it answer paid.
using System;

namespace Store
{
	public sealed class Receipt
	{
		public string OrderId, PackageName, ProductId, PurchaseToken;
		public long PurchaseTime;
	}

	public static class PlayStore
	{
		static bool answerPaid;

		public static void AnswerPaidForTests(bool paid) => answerPaid = paid;

		/// <summary>Asks the store for a product: the receipt when paid, null when unpaid or cancelled.</summary>
		public static Receipt Purchase(string productId)
		{
			if (!answerPaid) return null;
			return new Receipt
			{
				OrderId = Guid.NewGuid().ToString("N"),
				PackageName = "clicker.test",
				ProductId = productId,
				PurchaseToken = Guid.NewGuid().ToString("N"),
				PurchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
			};
		}
	}
}

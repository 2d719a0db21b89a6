/*
 * String key names for the fields of a purchase post, grouped as user, country and price first,
 * then store order details, then app version and generic numbered slots.
 */
namespace Cross.Android
{
	public static class BillingPost
	{
		public const string UserId = "userId";
		public const string GenerateId = "generateId";
		public const string CountryCode = "countryCode";
		public const string Price = "price";

		/// <summary>
		/// These keys carry the store's order id, package, product, purchase time and purchase
		/// token.
		/// </summary>
		public const string OrderId = "orderId";
		public const string PackageName = "packageName";
		public const string ProductId = "productId";
		public const string PurchaseTime = "purchaseTime";
		public const string PurchaseToken = "purchaseToken";
		
		/// <summary>
		/// Int01 to Int05 and String01 to String05 are fixed key names for extra integer and string
		/// values.
		/// </summary>
		public const string AppVer = "appVer";
		public const string Int01 = "int01";
		public const string Int02 = "int02";
		public const string Int03 = "int03";
		public const string Int04 = "int04";
		public const string Int05 = "int05";
		public const string String01 = "string01";
		public const string String02 = "string02";
		public const string String03 = "string03";
		public const string String04 = "string04";
		public const string String05 = "string05"; 
	}
}

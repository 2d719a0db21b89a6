/// <summary>
/// BillingType has only Crystal; BillingProductId numbers five diamond products from 0 to 4.
/// </summary>
public enum BillingType
{
	/// <summary>クリスタル購入</summary>
	Crystal=0,
}

public enum BillingProductId
{
	diamond1 = 0,
	diamond2 = 1,
	diamond3 = 2,
	diamond4 = 3,
	diamond5 = 4,
}

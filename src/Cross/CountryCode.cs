/*
 * Country codes as enum values: JP is 0 and US is 1.
 */
namespace Cross {

	public enum CountryCode {
		JP = 0,
		US = 1,
	}
}

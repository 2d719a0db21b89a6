/*
 * History record kinds numbered 0 to 4, with Stage10 separate from Stage.
 */
namespace Cross {

	public enum CommonHistoryType {
		Play = 0,
		Stage = 1,
		Billing = 2,
		Achievement = 3,
		Stage10 = 4,
	}
}

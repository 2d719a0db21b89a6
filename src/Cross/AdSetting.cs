/*
 * Ad placement kinds: None is -1, and real placements are 1 to 4.
 */
namespace Cross {

	public enum AdSetting {
		None = -1,
		BannerMediation = 1,
		ExitDialog = 2,
		TitleInterstitial = 3,
		GameInterstitial = 4,
	}
}

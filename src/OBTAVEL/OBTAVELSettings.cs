namespace OBTAVEL
{
	/// <summary>
	/// The project's settings (the OBTAVEL Settings window); the ads module reads them at run time.
	/// </summary>
	public class OBTAVELSettings
	{
		public static readonly OBTAVELSettings settings = new OBTAVELSettings();

		/// <summary>
		/// Seconds between two interstitials, and between two rewarded videos.
		/// </summary>
		public float ads_interstitial_delay = 30;
		public float ads_rewarded_vidoe_delay = 0;

		public bool advanced_ads_children_tagged;
		public bool advanced_ads_for_families;
		public bool advanced_ads_non_personalized;
		/// <summary>
		/// Only one banner at a time: the native banner hides the small one.
		/// </summary>
		public bool advanced_ads_single_ad_mode;

		public bool manager_google_debug = true;
	}
}

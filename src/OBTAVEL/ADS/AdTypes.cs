using UnityEngine;

namespace OBTAVEL.ADS
{
	public enum AdType
	{
		SmallBanner,
		NativeBanner,
		Interstitial,
		Rewarded
	}

	/// <summary>
	/// IGNORE keeps the position a banner has.
	/// </summary>
	public enum AdPosition
	{
		IGNORE,
		BottomCenter,
		TopCenter
	}

	/// <summary>
	/// A banner size in dp; null stands for "keep the size".
	/// </summary>
	public class AdSize
	{
		public static readonly AdSize Standard_banner_320x50 = new AdSize(320, 50);
		public static readonly AdSize Native_banner_minimal_320x80 = new AdSize(320, 80);

		public readonly int width;
		public readonly int height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public static Vector2 ConvertToPixels(AdSize size)
		{
			return new Vector2(size.width * Screen.dpi / 160f, size.height * Screen.dpi / 160f);
		}

		public override string ToString() => width + "x" + height;
	}

	public static class AdUtils
	{
		/// <summary>
		/// The editor has no device density: the shorter side of the screen counts as 360 dp.
		/// </summary>
		public static Vector2 GetAdSizeForCurrentScreen(AdSize size)
		{
			float scale = System.Math.Min(Screen.width, Screen.height) / 360f;
			return new Vector2(size.width * scale, size.height * scale);
		}
	}
}

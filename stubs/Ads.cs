/*
 * Plain stand-ins for the two ad services that src/ calls (an ad service is not rebuilt): the
 * banner handler and the interstitial service print what they are asked and keep whether the
 * banner shows. No ad is ever fetched.
 */
using System;

public static class AdvertisementHandler
{
	public enum AdvSize { BANNER }
	public enum AdvOrientation { HORIZONTAL, VERTICAL }
	public enum Position { TOP, BOTTOM, CENTER_HORIZONTAL }
	public enum AnimationInType { SLIDE_IN_LEFT }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { NONE, LOW }

	public static bool BannerShown { get; private set; }

	public static void Instantiate(string unitId, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal,
		bool test, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debug)
	{
		Console.Out.WriteLine("[ads] banner " + unitId + " " + size + " at " + vertical + " " + horizontal);
	}

	public static void EnableAds() { Console.Out.WriteLine("[ads] enabled"); }
	public static void ShowAds() { BannerShown = true; Console.Out.WriteLine("[ads] banner shown"); }
	public static void HideAds() { BannerShown = false; Console.Out.WriteLine("[ads] banner hidden"); }
}

namespace AppLift
{
	public static class AppBrain
	{
		static readonly Ads ads = new Ads();
		public static bool Initialised { get; private set; }

		public static void Init() { Initialised = true; Console.Out.WriteLine("[AppBrain] init"); }
		public static Ads GetAds() { return ads; }
	}

	public class Ads
	{
		public int InterstitialsShown { get; private set; }

		public void ShowInterstitial(bool force)
		{
			InterstitialsShown++;
			Console.Out.WriteLine("[AppBrain] interstitial shown");
		}
	}
}

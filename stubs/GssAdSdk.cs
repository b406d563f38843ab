// Stand-in for GssAdSdk, the outside ad SDK: a plain stand-in, not a rebuild. There is no ad server
// here: a request through the NetworkHandler fails to its delegate, no video ad is ever available,
// and each ad or banner asked for is one console line (Engine.Report) naming its screen and zone.
using UnityEngine;

namespace GssAdSdk
{
	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour
	{
		public abstract void NetworkCallSuccess(string data);

		public abstract void NetworkCallFailure(string errorMsg);
	}

	public class NetworkHandler
	{
		readonly GSSNetworkHandlerDelegate handlerDelegate;

		public NetworkHandler(GSSNetworkHandlerDelegate handlerDelegate) { this.handlerDelegate = handlerDelegate; }

		internal void Request(string what)
		{
			Engine.Report("ad: request " + what);
			handlerDelegate.NetworkCallFailure("no ad server here");
		}
	}

	public static class TenlogixAds
	{
		public const int BannerTopLeftPosition = 0;

		public static bool tenlogixAdsSdk_initialized;

		/// <summary>
		/// Only a test's own call sets it: no video ad is available here.
		/// </summary>
		public static bool unityAdAvailable;

		public static void setConfig(bool testMode, string packageName, string appName, string version, NetworkHandler handler)
		{
			handler.Request("config " + packageName);
		}

		public static void init(string config)
		{
			tenlogixAdsSdk_initialized = true;
			Engine.Report("ad: initialised");
		}

		public static bool isUnityAdAvailable() { return unityAdAvailable; }

		public static void showVideoAd() { Engine.Report("ad: video"); }

		public static void getInterestitial(string screen, string zone) { Engine.Report("ad: interstitial " + screen + " " + zone); }

		public static void getBanner(string screen, int position, bool show) { Engine.Report("ad: banner " + screen); }

		public static void logScreen(string screen) { Engine.Report("ad: screen " + screen); }

		public static void destroyBanners() { Engine.Report("ad: banners destroyed"); }
	}
}

// Stand-in for the StartApp ad SDK (an ad service), which is not rebuilt here: it keeps whether an
// ad is loaded and whether the banner is up, and prints what a player would see. A rewarded video
// that is shown plays to its end and tells its listener.
using System;

namespace StartApp {

	public static class StartAppWrapper {
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { TOP }
		public enum AdMode { AUTOMATIC, VIDEO, REWARDED_VIDEO }

		public interface VideoListener {
			void onVideoCompleted();
		}

		static AdMode? loaded;
		static bool bannerUp;
		static VideoListener listener;

		public static void loadAd(AdMode mode = AdMode.AUTOMATIC) {
			loaded = mode;
		}

		/// <summary>
		/// Shows the loaded ad once; with none loaded nothing is shown.
		/// </summary>
		public static void showAd() {
			if (loaded == null) {
				Console.WriteLine("[StartApp] no ad loaded");
				return;
			}
			AdMode mode = loaded.Value;
			loaded = null;
			if (mode == AdMode.AUTOMATIC) {
				Console.WriteLine("[StartApp] full screen ad shown");
			}
			else {
				Console.WriteLine("[StartApp] " + (mode == AdMode.VIDEO ? "video" : "rewarded video") + " played to its end");
				if (mode == AdMode.REWARDED_VIDEO && listener != null)
					listener.onVideoCompleted();
			}
		}

		public static void setVideoListener(VideoListener videoListener) {
			listener = videoListener;
		}

		public static void addBanner(BannerType type, BannerPosition position) {
			Console.WriteLine("[StartApp] banner " + (bannerUp ? "already " : "") + "at " + position);
			bannerUp = true;
		}
	}
}

using UnityEngine;
using StartApp;

/// <summary>
/// Sits on "Canvas" in the main menu. Shows a rewarded video; when it has played to its end the
/// reward is given by changeBody on "SelteVan Dealer".
/// </summary>
public class StartAppAd : MonoBehaviour, StartAppWrapper.VideoListener {

	/// <summary>
	/// The number that changeBody passes is not used here.
	/// </summary>
	public void addShowRewardedVideoButton(int count){
		StartAppWrapper.setVideoListener(this);
		StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);
		StartAppWrapper.showAd();
	}

	public void onVideoCompleted(){
		GameObject.Find("SelteVan Dealer").GetComponent<changeBody>().whatchVideoOpen();
	}
}

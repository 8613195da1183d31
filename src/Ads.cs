using System;
using UnityEngine;
using StartApp;
#pragma warning disable

/// <summary>
/// Bu sınıf prefablar üzerinde Ads Objesinin üzerinde olabilir
/// Içindeki splash ve banner şeklindeki reklamları çağırır
/// Unity içinde göründüğü için ilgilendiğimiz fonksiyonları bastık
/// </summary>
public class Ads : MonoBehaviour                                              //objemiz monobehaviourdan türüyor
{
    /// <summary>
    /// When set, P writes this component's messages to the Unity console; otherwise they are
    /// dropped.
    /// </summary>
    public bool DebugControl;                                                       //editörde ilgilendikelri
    string m_InGameLog = "[Ads] ";

	/// <summary>
	/// Loading here lets the first ShowSplashAd call have an ad ready.
	/// </summary>
	void Awake()                                                                                        //tek bir kez çalışan fonksiyon     oyun açılıp kapanana kadar
    {
        P("Splash reklam yükleniyor.");
        StartAppWrapper.loadAd();                                                           //bulutta bulunan reklamı yükler
    }

    /// <summary>
    /// Bu fonksiyon, banner reklam oynatır.
    /// </summary>
    public void ShowBannerAd()                                                      //fonksiyonlar dışarıdan xompanent olarak çağrılabiliyor
    {
        P("Banner reklam gösteriliyor.");

        // The banner is placed at the top of the screen.
        StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.TOP);                    //oyuna banner reklamı yüklemek...
    }

    /// <summary>                                                           
    /// Bu fonksiyon, Splash Reklamını oynatır.                         
    /// </summary>
    public void ShowSplashAd()
    {
        P("Splash reklam gösteriliyor.");
        
        // Showing uses the loaded ad, so a new one is loaded right after for the next call.
        StartAppWrapper.showAd();
        StartAppWrapper.loadAd();
    }

    /// <summary>
    /// Bu fonksiyon, debug kontrolü yapıyor
    /// Developer tarafından atanan Log textlerini hierarchy Console penceresinde yazıyor.
    /// </summary>
    /// <param name="aText"></param>
    private void P(string aText)
    {
        if (DebugControl)
        {
            Debug.Log(m_InGameLog + aText);
        }
    }

	public void showVideo()
	{
		P("Video reklam gösteriliyor.");

		StartAppWrapper.loadAd(StartAppWrapper.AdMode.VIDEO);
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();
	}
}

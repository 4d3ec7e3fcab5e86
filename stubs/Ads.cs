// Stand-in for the ad service: a call that shows, hides or asks for an ad logs one line naming it;
// no ad is fetched. The ids and flags hold what the ad server would answer.
using UnityEngine;

public class AdsMainManagerController
{
	public enum AdType { GP, SELECTION, EXIT }
}

public static class AdCalling
{
	public static void showAd (AdsMainManagerController.AdType type) { Debug.Log("Ad: show " + type); }
}

public class AdCallingHelper
{
	public static readonly AdCallingHelper AdCallingHelper_ins = new AdCallingHelper();
	public void HideBigBanner () { Debug.Log("Ad: hide big banner"); }
}

public class AdsManagerMainMenu
{
	public static readonly AdsManagerMainMenu instance = new AdsManagerMainMenu();
	public void request_smart_banner () { Debug.Log("Ad: request smart banner"); }
}

public class FuLLInster_ImageSaver
{
	public static readonly FuLLInster_ImageSaver instance = new FuLLInster_ImageSaver();
	/// <summary>Whether the house ad's image is at hand.</summary>
	public bool is_firstAvailable;
}

public static class FullInster_ImageController
{
	public static bool isLoadingScene;
}

public static class AGameUtils
{
	public static void moreAppsLink () { Application.OpenURL("market://search?q=pub:Publisher"); }
}

public class Elnovexlocal : MonoBehaviour
{
	public static Elnovexlocal Elnovexlocal_ins;
	public static bool admanagercreated, fourthcheck;
	public static string ShowstartAppFlag;
	public GameObject NativePopup;
	public GameObject panelhomead;

	void Awake () { Elnovexlocal_ins = this; }

	public void ShowStartApp () { Debug.Log("Ad: show StartApp"); }

	public void laodfbantivead () { Debug.Log("Ad: show Facebook native"); }
}

namespace PelderixAdSdk
{
	public static class MelrovikAds
	{
		public static bool AD_FullScreenHomeFlag, AD_DisableStartApp, NativeLocalFlag;
	}

	public static class AdIDs
	{
		public static string NativeURL, NativeTitle, NativeBodyText, NativeGameName, LocalNativeGameName, LocalNativeURL;
	}
}

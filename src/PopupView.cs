/*
 * Shows ad-related popups and handles their results. OnDialogPopUp builds a NativeDialog from the
 * PelderixAdSdk.AdIDs texts. The answer arrives through AndroidDialog.onDialogPopupComplete, whose
 * handler hides the Elnovexlocal panels, resumes time and calls cross one second later. cross
 * either loads the full-screen ad scene and pauses, or falls back to ShowStartApp or
 * laodfbantivead. The static PopupView_ins is set in Start, so HomeAd and cross need Start to have
 * run first.
 */
using UnityEngine;
using Analytics;
using Facebook.Unity;
using UnityEngine.SceneManagement;

public class PopupView : MonoBehaviour
{
    public static PopupView PopupView_ins;
    // Use this for initialization
    void Start()
    {
        PopupView_ins = this;
        print("Native Start");
    }

    void OnEnable()
    {
        print("Native Enabled");
        // Subscribed on enable and removed on disable, so a disabled view gets no results and a
        // re-enabled one holds a single subscription.
        AndroidDialog.onDialogPopupComplete += OnDialogPopupComplete;
    }

    void OnDisable()
    {
        AndroidDialog.onDialogPopupComplete -= OnDialogPopupComplete;
    }

    void OnRateUSPopupComplete(MessageState state)
    {
    }

    void OnDialogPopupComplete(MessageState state)
    {
        switch (state)
        {
            case MessageState.OK:
                Debug.Log("OK button pressed");
                Elnovexlocal.Elnovexlocal_ins.NativePopup.SetActive(false);
                Elnovexlocal.Elnovexlocal_ins.panelhomead.SetActive(false);
                // Time resumes before Invoke because Invoke waits on scaled time and would never
                // fire at a time scale of 0.
                Time.timeScale = 1;
                Invoke("cross", 1f);
               
                break;
            case MessageState.Cancel:
                Debug.Log("Cancel button pressed");
                Elnovexlocal.Elnovexlocal_ins.NativePopup.SetActive(false);
                Elnovexlocal.Elnovexlocal_ins.panelhomead.SetActive(false);
                Time.timeScale = 1;
                Invoke("cross", 1f);
                
                break;
        }
    }

    public void HomeAd()
    {
        PopupView_ins.FullScreenAd();
        print(" homead true");
        Time.timeScale = 0;
    }

    public void cross()
    {

        // Both flags must be true to show the full-screen ad. Otherwise time resumes and
        // AD_DisableStartApp picks the fallback.
        if (PelderixAdSdk.MelrovikAds.AD_FullScreenHomeFlag == true && FuLLInster_ImageSaver.instance.is_firstAvailable == true)
        {
            Time.timeScale = 1;
            Elnovexlocal.admanagercreated = false;
            FullInster_ImageController.isLoadingScene = true;
            PopupView_ins.FullScreenAd();
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale =1;
            if (PelderixAdSdk.MelrovikAds.AD_DisableStartApp == false)
            {
                Elnovexlocal.Elnovexlocal_ins.ShowStartApp();
            }
            else
            {
                Elnovexlocal.ShowstartAppFlag = "no";
                Elnovexlocal.Elnovexlocal_ins.laodfbantivead();
            }
        }
    }
    public void crossShow()
    {
        Invoke("cross",2f);
    }

    public void OnImageClick()
    {
        Application.OpenURL("market://details?id=" + PelderixAdSdk.AdIDs.NativeURL);
    }

    public void OnCrossClick()
    {
        Elnovexlocal.fourthcheck = true;
        Time.timeScale = 1;
    }

    void OnMessagePopupComplete(MessageState state)
    {
    }

    public void OnDialogPopUp()
    {

        if (PelderixAdSdk.MelrovikAds.NativeLocalFlag == true)
        {
            NativeDialog dialog = new NativeDialog(PelderixAdSdk.AdIDs.NativeTitle,
           PelderixAdSdk.AdIDs.NativeBodyText + " " + PelderixAdSdk.AdIDs.LocalNativeGameName);

            // Appends the package id to the store page address. LocalNativeURL is used when
            // NativeLocalFlag is set, and NativeURL otherwise.
            dialog.SetUrlString("https://play.google.com/store/apps/details?id=" + PelderixAdSdk.AdIDs.LocalNativeURL + "");

            dialog.init();
        }
        else
        {
            NativeDialog dialog = new NativeDialog(PelderixAdSdk.AdIDs.NativeTitle,
           PelderixAdSdk.AdIDs.NativeBodyText + " " + PelderixAdSdk.AdIDs.NativeGameName);

            dialog.SetUrlString("https://play.google.com/store/apps/details?id=" + PelderixAdSdk.AdIDs.NativeURL + "");

            dialog.init();
        }
    }

    public void OnRatePopUp()
    {
    }

    public void OnMessagePopUp()
    {
    }

    public void FullScreenAd()
    {
        if (Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.LogAppEvent("ADShow fullscreen", 1, null);
        }
        MonoSingleton<Flurry>.Instance.LogEvent("ADShow fullscreen");
        // Build index 3 loads additively, so the current scene stays loaded underneath.
        SceneManager.LoadSceneAsync(3, LoadSceneMode.Additive);

    }
}

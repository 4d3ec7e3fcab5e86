/*
 * Swaps visibility between the privacy scroll view with its close button and the privacy button,
 * so one side shows while the other hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class privacypolicy : MonoBehaviour {
   public GameObject scrollview;
   public GameObject crossbt;
   public GameObject privacyButton;

	public void OnExitButtonClicked() {
		scrollview.SetActive(false);
        crossbt.SetActive(false);
        privacyButton.SetActive(true);
	}

	public void OnPrivacyButtonClicked() {
		scrollview.SetActive(true);
		crossbt.SetActive(true);
		privacyButton.SetActive(false);
	}
}

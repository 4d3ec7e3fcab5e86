// Stand-in for the native Android dialog plug-in (a device): the dialog is logged and stays open
// until the host answers it with the pressed button.
using System;
using UnityEngine;

public enum MessageState { OK, Cancel }

public class AndroidDialog
{
	public static event Action<MessageState> onDialogPopupComplete;
	static AndroidDialog open;
	public string urlString;

	public static AndroidDialog Create (string title, string message, string yes, string no)
	{
		Debug.Log("Dialog: " + title + " | " + message + " [" + yes + "] [" + no + "]");
		return open = new AndroidDialog();
	}

	/// <summary>The device's answer to the open dialog: false when none is open.</summary>
	public static bool Answer (MessageState state)
	{
		AndroidDialog dialog = open;
		if (dialog == null)
			return false;
		open = null;
		if (onDialogPopupComplete != null)
			onDialogPopupComplete(state);
		if (state == MessageState.OK && !string.IsNullOrEmpty(dialog.urlString))
			Application.OpenURL(dialog.urlString);
		return true;
	}
}

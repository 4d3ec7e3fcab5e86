/*
 * Holds the texts and store link for a two-button native prompt, and passes them to
 * AndroidDialog.Create when init is called.
 */
using UnityEngine;

public class NativeDialog{
	
	string title;
	string message;
	string yesButton;
	string noButton;
	public string urlString;
	
	
	public NativeDialog(string title,string message){
		this.title=title;
		this.message=message;
		yesButton="Ok";
		noButton="Cancel";
	}
	
	/// <summary>
	/// Same as the two-argument form, but with custom button labels instead of Ok and Cancel.
	/// </summary>
	public NativeDialog(string title,string message,string yesButtonText,string noButtonText){
		this.title=title;
		this.message=message;
		yesButton=yesButtonText;
		noButton=noButtonText;
	}
	
	public void SetUrlString(string urlString)
	{
		this.urlString=urlString;
	}
	public void init(){


			AndroidDialog dialog =  AndroidDialog.Create(title,message,yesButton,noButton);
			dialog.urlString = urlString;
				
	}
}

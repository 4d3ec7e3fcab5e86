/*
 * Drives the menu scene's scripts with host commands: the frame-rate reporter, GIF saving, the
 * native dialog wrapper and the cross-promotion popup. Ads, analytics and OpenURL leave only a
 * logged line from the stubs, so the assertions read or count those lines. A delay is checked by
 * bracketing it with two waits, one just short of it and one past it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UniGif;
using UnityEngine;
using Xunit;

public class EverywhereTests : GameTest
{
	/// <summary>
	/// wait 10 60 runs 600 frames of 1/60 s, and wait 20 5 runs 100 frames; wait 60 0.33333 rounds
	/// to 20 frames of about 3 s each.
	/// </summary>
	[Theory]
	[InlineData("10 60", "FPS (56-60)")]
	[InlineData("20 5", "FPS (1-5)")]
	[InlineData("20 6", "FPS (6-10)")]
	[InlineData("20 100", "FPS (96-100)")]
	[InlineData("20 101", "FPS (100>>)")]
	[InlineData("60 0.33333", "Garbage Values")]
	public void Frame_rate_is_reported_every_ten_seconds_in_five_wide_buckets (string wait, string report)
	{
		Run("wait " + wait);
		Assert.Equal(report, Log.Last());
		// Every frame-rate line must be matched by one Flurry event.
		Assert.Equal(Log.Count(l => l.StartsWith("FPS (")), Log.Count(l => l.StartsWith("Flurry event: FPS (")));
	}

	[Fact]
	public void A_gif_is_saved_as_pngs_and_a_text_file_and_never_overwritten ()
	{
		new MyGifManager("anim", 7, new List<GifTexture> { new GifTexture(new Texture2D(2, 3), 0.5f), new GifTexture(new Texture2D(1, 1), 0.25f) }, 0, 2, 3);
		string path = Path.Combine(Application.persistentDataPath, "anim_gif_");
		byte[] png = File.ReadAllBytes(path + "0.png");
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 2, 0, 0, 0, 3 }, png.Take(24));
		Assert.True(File.Exists(path + "1.png"));
		Assert.Equal("anim\n7\n0\n2\n3\n0.5\n0.25", File.ReadAllText(path + ".txt"));
		// A second save under the same name leaves both the first image and the text file as they
		// were.
		new MyGifManager("anim", 8, new List<GifTexture> { new GifTexture(new Texture2D(4, 4), 1f) }, 1, 4, 4);
		Assert.Equal(png, File.ReadAllBytes(path + "0.png"));
		Assert.Equal("anim\n7\n0\n2\n3\n0.5\n0.25", File.ReadAllText(path + ".txt"));
	}

	[Fact]
	public void A_native_dialog_shows_its_texts_and_opens_its_address_on_ok ()
	{
		NativeDialog dialog = new NativeDialog("Title", "Message", "Yes", "No");
		dialog.SetUrlString("https://example.com/page");
		dialog.init();
		Assert.Equal("Dialog: Title | Message [Yes] [No]", Log.Last());
		// The OK answer reaches AndroidDialog.Answer, which opens the dialog's urlString.
		Run("answer ok");
		Assert.Equal("OpenURL https://example.com/page", Log.Last());
		// With no button texts, Ok and Cancel are used.
		new NativeDialog("Title", "Message").init();
		Assert.EndsWith("[Ok] [Cancel]", Log.Last());
	}

	[Theory]
	[InlineData(false, "Sample Racer", "com.example.racer")]
	[InlineData(true, "Sample Trucks", "com.example.trucks")]
	public void Cross_promotion_dialog_takes_the_ad_ids_and_its_answer_hides_the_popup (bool local, string game, string id)
	{
		PelderixAdSdk.MelrovikAds.NativeLocalFlag = local;
		// Time is stopped first, so that the later check shows the answer setting timeScale back
		// to 1.
		Time.timeScale = 0;
		Run("click PopupView OnDialogPopUp");
		Assert.Equal("Dialog: New game | Try it now: " + game + " [Ok] [Cancel]", Log.Last());
		Run("answer ok");
		Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=" + id, Log.Last());
		Assert.False(Shown("NativePopup"));
		Assert.False(Shown("panelhomead"));
		Assert.Equal(1, Time.timeScale);
		// 0.9 s is 54 frames, short of the StartApp delay; 0.2 s more passes it.
		Run("wait 0.9");
		Assert.Equal(0, Logged("Ad: show StartApp"));
		Run("wait 0.2");
		Assert.Equal(1, Logged("Ad: show StartApp"));
	}

	[Theory]
	[InlineData(true, true, false, "Flurry event: ADShow fullscreen")]
	[InlineData(true, false, false, "Ad: show StartApp")]
	[InlineData(false, false, true, "Ad: show Facebook native")]
	public void Cross_shows_the_house_ad_else_StartApp_else_the_Facebook_ad (bool home, bool image, bool noStartApp, string ad)
	{
		PelderixAdSdk.MelrovikAds.AD_FullScreenHomeFlag = home;
		FuLLInster_ImageSaver.instance.is_firstAvailable = image;
		PelderixAdSdk.MelrovikAds.AD_DisableStartApp = noStartApp;
		Run("click PopupView OnDialogPopUp", "answer cancel", "wait 1.1");
		Assert.False(Shown("NativePopup"));
		// Each row of flags leads to exactly one ad or fullscreen event.
		Assert.Equal(1, Log.Count(l => l.StartsWith("Flurry event: AD") || l.StartsWith("Ad: show")));
		Assert.Equal(1, Logged(ad));
	}

	[Fact]
	public void A_disabled_popup_view_no_longer_gets_the_answer ()
	{
		// Once disabled, the popup view no longer acts on the answer, so NativePopup stays shown.
		Find<PopupView>().enabled = false;
		Run("click PopupView OnDialogPopUp", "answer ok");
		Assert.True(Shown("NativePopup"));
	}

	[Fact]
	public void The_house_ad_loads_over_the_paused_menu_until_closed ()
	{
		Run("click PopupView HomeAd");
		Assert.Equal(1, Logged("Flurry event: ADShow fullscreen"));
		Assert.Equal(0, Time.timeScale);
		// The fullscreen ad scene is loaded additively, and only at the next frame, so the menu
		// stays shown under it.
		Run("wait 0.1");
		Assert.True(Shown("FullScreenAd") && Shown("Menu"));
		Run("click PopupView OnImageClick");
		Assert.Equal("OpenURL market://details?id=com.example.racer", Log.Last());
		Run("click PopupView OnCrossClick");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Elnovexlocal.fourthcheck);
		// Two waits bracket the StartApp delay after crossShow: none at 1.9 s, one by 2.1 s.
		Run("click PopupView crossShow", "wait 1.9");
		Assert.Equal(0, Logged("Ad: show StartApp"));
		Run("wait 0.2");
		Assert.Equal(1, Logged("Ad: show StartApp"));
	}
}

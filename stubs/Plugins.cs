// Stand-in for the maker's plug-ins and the outside services: house ads, banner ads, the phone's
// gallery, the plug-in's button and analytics. No ad server, phone or analytics server is here:
// each prints what it would have done.
using System;
using System.IO;
using UnityEngine;

public static class AVHouseAdManager
{
	/// <summary>No ad server here: stays false unless a test sets it.</summary>
	public static bool ready;
}

public class AVAdwhirlManager
{
	public enum BannerAdSlot
	{
		BannerAdSlot_1
	}

	public static AVAdwhirlManager Instance = new AVAdwhirlManager();

	public void ShowAdvertAtBase(BannerAdSlot slot)
	{
		Console.WriteLine("banner: " + slot);
	}
}

public static class AVAndroidInterface
{
	/// <summary>The phone's picture gallery: GALLERY_PATH, else gallery beside persistentDataPath.</summary>
	public static string getGaleryUrl()
	{
		return Environment.GetEnvironmentVariable("GALLERY_PATH") ?? Path.Combine(Path.GetDirectoryName(Application.persistentDataPath), "gallery");
	}

	/// <summary>The phone's media scan.</summary>
	public static void refreshGallery(string name)
	{
		Console.WriteLine("gallery: " + name);
	}
}

/// <summary>The plug-in's button: a touch calls OnClick.</summary>
public class AVtk2dButton : MonoBehaviour
{
	public AVtk2dButtonOnClickDelegate OnClick;
}

public static class GoogleAnalytics
{
	public static void TrackScreen(string name)
	{
		Console.WriteLine("analytics: " + name);
	}
}

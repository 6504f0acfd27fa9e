// Stand-ins for the Adfurikun and AdMob ad SDKs, which can't be had here: they can load no ad and
// print what they are asked, with the rectangle they are given.
using System;
using System.Collections;
using UnityEngine;

public class AdfurikunUtility
{
	public static AdfurikunUtility instance = new AdfurikunUtility();

	private int count;

	/// <summary>
	/// Makes the next custom-size ad at that rectangle.
	/// </summary>
	public void addTest(float left, float top, float width, float height)
	{
		Console.WriteLine($"ad: custom-size ad {count++} at left {left}, top {top}, width {width}, height {height}");
	}

	public void showCustomSizeAd(int index)
	{
		Console.WriteLine("ad: show custom-size ad " + index);
	}

	public void hideCustomSizeAd(int index)
	{
		Console.WriteLine("ad: hide custom-size ad " + index);
	}
}

public class AdfurikunMovieNativeAdViewUtility : MonoBehaviour
{
	public void loadMovieNativeAdView()
	{
		Console.WriteLine("ad: load native movie ad");
	}

	public void setMovieNativeAdView(float left, float top, float width, float height)
	{
		Console.WriteLine($"ad: native movie ad view at left {left}, top {top}, width {width}, height {height}");
	}

	public void setMovieNativeAdViewFrame(float left, float top, float width, float height)
	{
		Console.WriteLine($"ad: native movie ad frame at left {left}, top {top}, width {width}, height {height}");
	}

	public void playMovieNativeAdView()
	{
		Console.WriteLine("ad: play native movie ad");
	}

	public void hideMovieNativeAdView()
	{
		Console.WriteLine("ad: hide native movie ad");
	}
}

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus
	{
		NotPrepared,
		PrepareSuccess,
		StartPlaying,
		FinishedPlaying,
		FailedPlaying,
		AdClose
	}

	public string appID = string.Empty;

	private GameObject srcObject;

	public void setMovieRewardSrcObject(GameObject obj)
	{
		srcObject = obj;
	}

	/// <summary>
	/// No video can be loaded here, so the source object's MovieRewardCallback hears NotPrepared.
	/// </summary>
	public void playMovieReward()
	{
		Console.WriteLine("ad: rewarded video asked for");
		srcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)ADF_MovieStatus.NotPrepared, appID, "no video loaded" });
	}
}

public class AdMobManager
{
	public static AdMobManager Instance = new AdMobManager();

	public void RequestBanner()
	{
		Console.WriteLine("ad: banner requested");
	}

	public void RequestInterStitial()
	{
		Console.WriteLine("ad: interstitial requested");
	}

	public void showInterstitial()
	{
		Console.WriteLine("ad: interstitial shown");
	}

	public void hideBaneer()
	{
		Console.WriteLine("ad: banner hidden");
	}
}

/*
 * Connects the rewarded-video ad utility to the hint display. On its first Update it passes its
 * own GameObject to the utility, and PushAdsense asks the utility to play a video.
 * MovieRewardCallback opens the hint canvas with HintManager's current hint when the video closes,
 * fails or is not prepared; on failure or when not prepared, it first shows an interstitial. A
 * small state machine moves from QUIT_WAIT through QUIT to END, one step per frame, and
 * getMovieEnd reports whether END has been reached.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Moviepop : MonoBehaviour
{
	private enum SCENE_STATE
	{
		MAIN,
		QUIT_WAIT,
		QUIT,
		END
	}

	public GameObject hintCanvas;

	public GameObject HintText;

	public HintManager hintManager;

	private static Moviepop instance;

	private int test_num;

	private SCENE_STATE sceneState;

	private bool initialized;

	/// <summary>
	/// Finds the scene's Moviepop on first access and caches it; if none exists, logs an error and
	/// returns null.
	/// </summary>
	public static Moviepop Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (Moviepop)Object.FindObjectOfType(typeof(Moviepop));
				if (instance == null)
				{
					Debug.LogError("Moviepop Instance Error");
				}
			}
			return instance;
		}
	}

	private void Update()
	{
		if (!initialized)
		{
			initialized = true;
			GameObject.Find("AdfurikunMovieRewardUtility").GetComponent<AdfurikunMovieRewardUtility>().setMovieRewardSrcObject(gameObject);
		}
		switch (sceneState)
		{
		case SCENE_STATE.MAIN:
			break;
		case SCENE_STATE.QUIT_WAIT:
			sceneState = SCENE_STATE.QUIT;
			break;
		case SCENE_STATE.QUIT:
			sceneState = SCENE_STATE.END;
			break;
		case SCENE_STATE.END:
			break;
		}
	}

	public bool getMovieEnd()
	{
		if (sceneState == SCENE_STATE.END)
		{
			return true;
		}
		return false;
	}

	public void PushAdsense()
	{
		GameObject.Find("AdfurikunMovieRewardUtility").GetComponent<AdfurikunMovieRewardUtility>().playMovieReward();
	}

	private void MovieRewardCallback(ArrayList vars)
	{
		// vars carries status, app id and message at indexes 0, 1 and 2; only the status drives
		// the switch.
		int status = (int)vars[0];
		string appId = (string)vars[1];
		string text = (string)vars[2];
		switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)status)
		{
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.NotPrepared:
			AdMobManager.Instance.showInterstitial();
			hintCanvas.SetActive(true);
			HintText.GetComponent<Text>().text = hintManager.getHintText();
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose:
			hintCanvas.SetActive(true);
			HintText.GetComponent<Text>().text = hintManager.getHintText();
			break;
		}
	}
}

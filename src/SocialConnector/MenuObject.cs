/*
 * Handles the in-game menu buttons for volume, hints, scene changes, store review and sharing.
 * GameManager's third ad flag decides the ad calls. Opening the volume canvas or the hint prompt,
 * closing the menu, or leaving the scene clears the flag and calls closeAdfuriMovie. Closing the
 * volume canvas or declining a hint sets the flag and calls showHintNative, but only if the flag
 * was off. Accepting a hint stores isHint as 1 and plays a rewarded video through Moviepop; in the
 * macOS editor it shows the hint directly instead.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace SocialConnector
{
	public class MenuObject : MonoBehaviour
	{
		public GameObject GameObj;

		private GameManager gameManager;

		public GameObject menuCanvas;

		public GameObject hintCanvas;

		public GameObject HintText;

		public HintManager hintManager;

		public GameObject HintConfirm;

		public GameObject volumeCanvas;

		private void Start()
		{
			gameManager = GameObj.GetComponent<GameManager>();
			// What it returns is not used; the call only pulls the Images resources into memory.
			Resources.LoadAll("Images", typeof(GameObject));
		}

		/// <summary>
		/// The flag check keeps showHintNative from running again when the flag is already set.
		/// </summary>
		public void closeVolCanvas()
		{
			SoundManager.Instance.PlayDecisionAudio();
			volumeCanvas.SetActive(false);
			if (!gameManager.getNowAdfuri3())
			{
				gameManager.setNowAdfuri3(true);
				gameManager.showHintNative();
			}
		}

		public void openVolCanvas()
		{
			if (gameManager.getNowAdfuri3())
			{
				gameManager.setNowAdfuri3(false);
				gameManager.closeAdfuriMovie();
			}
			SoundManager.Instance.PlayDecisionAudio();
			volumeCanvas.SetActive(true);
		}

		public void closeBtn()
		{
			SoundManager.Instance.PlayDecisionAudio();
			menuCanvas.SetActive(false);
			if (gameManager.getNowAdfuri3())
			{
				gameManager.setNowAdfuri3(false);
				gameManager.closeAdfuriMovie();
			}
		}

		public void hintBtn()
		{
			SoundManager.Instance.PlayDecisionAudio();
			if (gameManager.getNowAdfuri3())
			{
				gameManager.setNowAdfuri3(false);
				gameManager.closeAdfuriMovie();
			}
			HintConfirm.SetActive(true);
		}

		/// <summary>
		/// Resets isHint to 0 and requests the banner again, undoing HintYesBtn, which hides the
		/// banner before the video plays.
		/// </summary>
		public void hintCloseBtn()
		{
			PlayerPrefs.SetInt("isHint", 0);
			SoundManager.Instance.PlayDecisionAudio();
			hintCanvas.SetActive(false);
			AdMobManager.Instance.RequestBanner();
		}

		public void goTitleBtn()
		{
			if (gameManager.getNowAdfuri3())
			{
				gameManager.setNowAdfuri3(false);
				gameManager.closeAdfuriMovie();
			}
			SoundManager.Instance.PlayDecisionAudio();
			Resources.UnloadUnusedAssets();
			FadeManager.Instance.LoadScene("TitleScene", 1f);
		}

		public void goSelectBtn()
		{
			if (gameManager.getNowAdfuri3())
			{
				gameManager.setNowAdfuri3(false);
				gameManager.closeAdfuriMovie();
			}
			SoundManager.Instance.PlayDecisionAudio();
			Resources.UnloadUnusedAssets();
			FadeManager.Instance.LoadScene("SelectScene", 1f);
		}

		/// <summary>
		/// Opens the store review page on Android or iPhone; on any other platform only the sound
		/// plays.
		/// </summary>
		public void goReviewBtn()
		{
			SoundManager.Instance.PlayDecisionAudio();
			if (Application.platform == RuntimePlatform.Android)
			{
				Application.OpenURL("market://details?id=com.bravarex.SnowLodge");
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL("https://itunes.apple.com/us/app/itunes-u/id1326678126?action=write-review");
			}
		}

		public void shareBtn()
		{
			SoundManager.Instance.PlayDecisionAudio();
			StartCoroutine(Share());
		}

		/// <summary>
		/// Waits until the end of the frame, then shares fixed text with empty link and image
		/// arguments.
		/// </summary>
		private IEnumerator Share()
		{
			yield return new WaitForEndOfFrame();
			string text = "脱出ゲーム Snow Lodge Android版 https://goo.gl/FQgL1d iOS版 https://goo.gl/Smw7ur";
			string url = string.Empty;
			string texture_url = string.Empty;
			SocialConnector.Share(text, url, texture_url);
		}

		public void HintYesBtn()
		{
			PlayerPrefs.SetInt("isHint", 1);
			HintConfirm.SetActive(false);
			if (Application.platform == RuntimePlatform.OSXEditor)
			{
				hintCanvas.SetActive(true);
				HintText.GetComponent<Text>().text = hintManager.getHintText();
			}
			else
			{
				AdMobManager.Instance.hideBaneer();
				Moviepop.Instance.PushAdsense();
			}
		}

		public void HintNoBtn()
		{
			HintConfirm.SetActive(false);
			if (!gameManager.getNowAdfuri3())
			{
				gameManager.setNowAdfuri3(true);
				gameManager.showHintNative();
			}
		}
	}
}

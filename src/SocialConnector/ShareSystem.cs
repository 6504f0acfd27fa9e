/*
 * When the share button is pushed, waits until the end of the frame, then shares fixed text, a
 * link and the path of a screenshot file in persistent data.
 */
using System.Collections;
using UnityEngine;

namespace SocialConnector
{
	public class ShareSystem : MonoBehaviour
	{
		public void OnPushShare()
		{
			StartCoroutine(Share());
		}

		private IEnumerator Share()
		{
			yield return new WaitForEndOfFrame();
			string text = "シェアする内容";
			string url = "http://google.com/";
			string imageURL = Application.persistentDataPath + "/screenShot.png";
			SocialConnector.Share(text, url, imageURL);
		}
	}
}

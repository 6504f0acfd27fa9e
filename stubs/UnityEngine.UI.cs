// Stand-in for Unity's UI package (UnityEngine.UI) and its scene manager
// (UnityEngine.SceneManagement), which can't be had here: only the members that the scripts call.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;

		public Color color = new Color(1f, 1f, 1f, 1f);

		/// <summary>
		/// The placeholder sprites have no pixels, so the size stays as it is.
		/// </summary>
		public void SetNativeSize()
		{
		}
	}

	public class Text : Component
	{
		public string text = string.Empty;
	}

	public class Slider : Component
	{
		public float value { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Loads run on Engine's frame loop: a plain load at the end of the frame, an asynchronous one
	/// after its progress has run up over a few frames.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.sceneToLoad = sceneName;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Engine.loading = new AsyncOperation { scene = sceneName };
		}
	}
}

using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes scenes behind a full-screen panel, the CanvasGroup on this object: it fades to opaque,
/// loads the scene and fades clear again. The object is kept across the load.
/// </summary>
public class FadeManager : MonoBehaviour
{
	private static FadeManager instance;

	/// <summary>
	/// Found lazily with FindObjectOfType; it logs an error and returns null when none exists.
	/// </summary>
	public static FadeManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (FadeManager)Object.FindObjectOfType(typeof(FadeManager));
				if (instance == null)
				{
					Debug.LogError("FadeManager Instance Error");
				}
			}
			return instance;
		}
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Each half of the fade takes interval seconds.
	/// </summary>
	public void LoadScene(string scene, float interval)
	{
		CanvasGroup panel = GetComponent<CanvasGroup>();
		panel.DOFade(1f, interval).OnComplete(() => {
			SceneManager.LoadScene(scene);
			panel.DOFade(0f, interval);
		});
	}
}

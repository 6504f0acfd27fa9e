/*
 * When the object starts, loads the game scene asynchronously and copies the load progress to a
 * slider each frame until loading finishes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour
{
	private AsyncOperation async;

	public Slider slider;

	private void Start()
	{
		StartCoroutine("LoadData");
	}

	private void Update()
	{
	}

	private IEnumerator LoadData()
	{
		async = SceneManager.LoadSceneAsync("Scenes/GameScene");
		while (!async.isDone)
		{
			slider.value = async.progress;
			yield return null;
		}
	}
}

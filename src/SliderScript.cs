/*
 * Sets the slider to its midpoint at start and logs the slider's value on each frame where it
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderScript : MonoBehaviour
{
	public Slider slider;

	private float level;

	private void Start()
	{
		slider.value = 0.5f;
		level = slider.value;
	}

	private void Update()
	{
		if (slider.value != level)
		{
			level = slider.value;
			Debug.Log("lever" + slider.value);
		}
	}
}

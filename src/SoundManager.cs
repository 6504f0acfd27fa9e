/*
 * Holds one clip per game event and plays it through audioSource with PlayOneShot, which layers a
 * new sound over any still playing instead of replacing it. Callers reach the scene's component
 * through Instance and pick the Play method for their event. Each method only passes its own field
 * to audioSource, so the source and the clips must be set on the component in the scene before any
 * call.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects, each on the one shared audioSource, so stopping that source
/// cuts off whatever is still playing.
/// </summary>
public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Every Play method reads this field, so if it is not assigned, the first call fails with an
	/// exception rather than staying silent.
	/// </summary>
	public AudioSource audioSource;

	public AudioClip moveAudio;

	public AudioClip decisionAudio;

	public AudioClip getItemAudio;

	public AudioClip pushButtonAudio;

	public AudioClip receiver;

	public AudioClip doNotOpenAudio;

	public AudioClip keyOpen;

	public AudioClip keyOpen2;

	public AudioClip putPot;

	public AudioClip bath;

	public AudioClip fan;

	public AudioClip waterShed;

	public AudioClip switchOn;

	public AudioClip coverOpenAudio;

	public AudioClip knobAudio;

	public AudioClip poker;

	public AudioClip match;

	public AudioClip wind;

	public AudioClip putCupAudio;

	public AudioClip openDoorAudio;

	/// <summary>
	/// Cached so that the scene-wide FindObjectOfType search runs only while no manager has been
	/// found yet.
	/// </summary>
	private static SoundManager instance;

	/// <summary>
	/// Found lazily with FindObjectOfType; it logs an error and returns null when none exists.
	/// </summary>
	public static SoundManager Instance
	{
		get
		{
			// Unity's == treats a destroyed component as null, so once the cached manager is
			// destroyed the next access searches the scene again.
			if (instance == null)
			{
				instance = (SoundManager)Object.FindObjectOfType(typeof(SoundManager));
				if (instance == null)
				{
					Debug.LogError("SoundManager Instance Error");
				}
			}
			return instance;
		}
	}

	public void PlaymoveAudio()
	{
		audioSource.PlayOneShot(moveAudio);
	}

	public void PlayDecisionAudio()
	{
		audioSource.PlayOneShot(decisionAudio);
	}

	public void PlayGetItemAudio()
	{
		audioSource.PlayOneShot(getItemAudio);
	}

	public void PlayPushButtonAudio()
	{
		audioSource.PlayOneShot(pushButtonAudio);
	}

	public void PlayReceiver()
	{
		audioSource.PlayOneShot(receiver);
	}

	public void PlayDoNotOpenAudio()
	{
		audioSource.PlayOneShot(doNotOpenAudio);
	}

	public void PlayKeyOpen()
	{
		audioSource.PlayOneShot(keyOpen);
	}

	public void PlayKeyOpen2()
	{
		audioSource.PlayOneShot(keyOpen2);
	}

	public void PlayputPot()
	{
		audioSource.PlayOneShot(putPot);
	}

	public void PlayBath()
	{
		audioSource.PlayOneShot(bath);
	}

	public void PlayFan()
	{
		audioSource.PlayOneShot(fan);
	}

	public void PlayWaterShed()
	{
		audioSource.PlayOneShot(waterShed);
	}

	public void PlaySwitchOn()
	{
		audioSource.PlayOneShot(switchOn);
	}

	public void PlayCoverOpenAudio()
	{
		audioSource.PlayOneShot(coverOpenAudio);
	}

	public void PlayKnobAudio()
	{
		audioSource.PlayOneShot(knobAudio);
	}

	public void PlayPoker()
	{
		audioSource.PlayOneShot(poker);
	}

	public void PlayMatch()
	{
		audioSource.PlayOneShot(match);
	}

	public void PlayWind()
	{
		audioSource.PlayOneShot(wind);
	}

	public void PlayPutCupAudio()
	{
		audioSource.PlayOneShot(putCupAudio);
	}

	public void PlayOpenDoorAudio()
	{
		audioSource.PlayOneShot(openDoorAudio);
	}
}

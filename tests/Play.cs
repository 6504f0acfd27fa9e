/*
 * Each instance sends Console output into output from construction until Dispose, which also
 * deletes its data folder. Every helper reads that one capture and Engine's shared objects, which
 * is why parallel tests are switched off. Boot seeds PlayerPrefs and resets GameManager's static
 * ad flags before starting the Player. Tap and Printed return only the text written during their
 * own call.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the player's way in a temporary save folder, taps as the player does and reads
/// what it prints.
/// </summary>
public abstract class Play : IDisposable
{
	private readonly TextWriter console = Console.Out;

	private readonly StringWriter output = new StringWriter();

	protected readonly string data = Directory.CreateTempSubdirectory().FullName;

	protected Play()
	{
		Console.SetOut(output);
	}

	/// <summary>
	/// saved holds "key=value" PlayerPrefs, found as a resumed game finds them.
	/// </summary>
	protected string Boot(RuntimePlatform platform = RuntimePlatform.Android, SystemLanguage language = SystemLanguage.Japanese, params string[] saved)
	{
		Application.persistentDataPath = data;
		// A value that parses as an int is saved with SetInt and anything else as a string:
		// "isBathroom=1" gives an int, "item0=Item_Driver_00" a string.
		foreach (string[] pair in saved.Select(s => s.Split('=')))
		{
			if (int.TryParse(pair[1], out int number))
			{
				PlayerPrefs.SetInt(pair[0], number);
			}
			else
			{
				PlayerPrefs.SetString(pair[0], pair[1]);
			}
		}
		PlayerPrefs.Save();
		// These statics outlive a Boot, so a second Boot in the same test would otherwise start
		// with the first run's ad state.
		GameManager.isFirstAdfuri = GameManager.isFirstAdfuri01 = GameManager.isFirstAdfuri3 = true;
		GameManager.isNowAdfuri = GameManager.isNowAdfuri2 = GameManager.isNowAdfuri3 = false;
		GameManager.intAdCt = 0;
		return Printed(() => Player.Boot(platform, language, data));
	}

	protected string Tap(params string[] lines)
	{
		return Printed(() => Array.ForEach(lines, Player.Tap));
	}

	protected string Printed(Action action)
	{
		int from = output.GetStringBuilder().Length;
		action();
		return output.ToString().Substring(from);
	}

	protected static GameObject Find(string name)
	{
		return Engine.Objects.First(o => o.name == name);
	}

	protected static float Alpha(string name)
	{
		return Find(name).GetComponent<CanvasGroup>().alpha;
	}

	protected static string Slot(int index)
	{
		return Find($"ItemListButton[{index}]").GetComponent<Image>().sprite?.name;
	}

	protected static string Message(string name = "Text")
	{
		return Find(name).GetComponent<Text>().text;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(data, true);
	}
}

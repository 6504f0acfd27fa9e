// The Unity player's part, which can't be had here: it builds the scenes that the scripts need (no
// scene files: placeholders for art and sound, named after the fields that hold them), runs the
// frames, takes taps from standard input and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using SocialConnector;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Array lengths: the highest index that the code reads, plus one; dials as long as their
	/// answers, digit sprites 10.
	/// </summary>
	private static readonly Dictionary<string, int> lengths = ("roomObjects 4 ItemListButton 5 floor00Zoom00 5 floor00Zoom01 3 floor00Zoom02 1 floor00Zoom03 2 "
		+ "floor01Zoom00 3 floor01Zoom01 3 floor01Zoom02 2 floor01Zoom03 2 floor01Zoom04 1 floor02Zoom00 4 floor02Zoom01 3 floor02Zoom02 2 "
		+ "floor02Zoom03 1 floor03Zoom00 4 floor03Zoom01 1 floor04Zoom00 4 floor04Zoom01 1 floor05Zoom00 4 floor05Zoom01 3 floor05Zoom02 2 "
		+ "floor05Zoom03 1 floor06Zoom00 4 floor06Zoom01 2 Image_BoxAlpha 3 Sp_Box_Num 3 Image_JukeNum 4 Sp_JukeNum_Num 10 Image_JukeAlpha 4 "
		+ "Sp_JukeAlpha_Num 4 Image_Cabinet 6 Sp_Cabinet_Num 2 Image_Cookie 8 Btn_Paint 4 Image_WindNum 4 Sp_WindNum_Num 10 Image_TableNum 5 "
		+ "Sp_TableNum_Num 10").Split(' ').Chunk(2).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));

	/// <summary>
	/// Every item that the scripts name: a sprite and a detail panel of each.
	/// </summary>
	private static readonly string[] items = ("Item_Poker_00 Item_Box_00 Item_Box_01 Item_Coin00_00 Item_BathroomKey_00 Item_Driver_00 "
		+ "Item_Orange00_00 Item_Battery_00 Item_Coin01_00 Item_RemoteController_00 Item_RemoteController_01 Item_RemoteController_02 "
		+ "Item_RemoteController_SetBattery Item_KitchenKey_00 Item_Soap_00 Item_Knob_00 Item_Cookie_00 Item_Orange01_00 Item_BedroomKey_00 "
		+ "Item_Bellows_00 Item_Orange02_00 Item_Wing_00 Item_Match_00 Item_Dish_00 Item_Dish_01 Item_Ladle_00 Item_LastKey_00").Split(' ');

	/// <summary>
	/// Fields that hold an object of another name.
	/// </summary>
	private static readonly Dictionary<string, string> aliases = new Dictionary<string, string>
	{
		{ "GameObj", "GameManager" },
		{ "menuCanvas", "MenuCanvas" }
	};

	/// <summary>
	/// Fields whose objects a scene would hold hidden at the start.
	/// </summary>
	private static readonly string[] hidden = ("ItemPanel itemBackPanel TextBox ItemTargetPanel MenuCanvas volumeCanvas hintCanvas HintConfirm "
		+ "Movie_Panel fadeCanvas Image_Get_KitchenKey_00 Btn_Get_KitchenKey").Split(' ');

	private static readonly Type[] scripts =
	{
		typeof(GameManager), typeof(ItemManager), typeof(HintManager), typeof(MenuObject), typeof(Moviepop), typeof(ShareSystem),
		typeof(MysteryManager), typeof(MemoryWarningReciever), typeof(SoundManager), typeof(FadeManager), typeof(Gizmo),
		typeof(AdfurikunMovieRewardUtility), typeof(AdfurikunMovieNativeAdViewUtility)
	};

	private static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	private static readonly List<Component> parts = new List<Component>();

	private static readonly Dictionary<GameObject, string[]> seen = new Dictionary<GameObject, string[]>();

	private static readonly List<string> changes = new List<string>();

	private static string shownScene;

	public static void Main(string[] args)
	{
		Dictionary<string, string> options = new Dictionary<string, string> { { "--platform", "Android" }, { "--language", "Japanese" }, { "--data", "save" } };
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			options[args[i]] = args[i + 1];
		}
		Boot(Enum.Parse<RuntimePlatform>(options["--platform"]), Enum.Parse<SystemLanguage>(options["--language"]), Path.GetFullPath(options["--data"]));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() != string.Empty)
			{
				Tap(line.Trim());
			}
		}
		Engine.Quit();
	}

	/// <summary>
	/// Starts as the player does: the loading scene, its first frame, then the frames until the
	/// start has settled, printing the screen after each.
	/// </summary>
	public static void Boot(RuntimePlatform platform, SystemLanguage language, string dataPath)
	{
		Engine.Reset();
		Application.platform = platform;
		Application.systemLanguage = language;
		Application.persistentDataPath = dataPath;
		Application.targetFrameRate = 30;
		Screen.width = 640;
		Screen.height = 1136;
		Engine.sceneBuilders["LoadingScene"] = buildLoadingScene;
		Engine.sceneBuilders["GameScene"] = buildGameScene;
		Engine.LoadScene("LoadingScene");
		Engine.Frame();
		watch();
		print();
		run();
		print();
	}

	/// <summary>
	/// One line, `object method [argument]` or `object field value`, as a button or the platform
	/// would call it; then the frames run until nothing is pending, and the screen is printed.
	/// </summary>
	public static void Tap(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(' ', 3);
		GameObject target = Engine.Objects.FirstOrDefault(o => o.name == words[0]);
		if (target == null || words.Length < 2 || !call(target, words))
		{
			Console.WriteLine("nothing to tap: " + line);
		}
		run();
		print();
	}

	private static bool call(GameObject target, string[] words)
	{
		foreach (Component part in target.GetComponents<Component>())
		{
			MethodInfo method = part.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2);
			PropertyInfo property = part.GetType().GetProperty(words[1]);
			FieldInfo field = part.GetType().GetField(words[1]);
			if (method != null)
			{
				object result = Engine.Guard(() => method.Invoke(part, method.GetParameters().Select(p => convert(words[2], p.ParameterType)).ToArray()));
				if (method.ReturnType != typeof(void))
				{
					Console.WriteLine("returned " + result);
				}
				return true;
			}
			if (words.Length == 3 && property != null)
			{
				Engine.Guard(() => { property.SetValue(part, convert(words[2], property.PropertyType)); return true; });
				return true;
			}
			if (words.Length == 3 && field != null)
			{
				Engine.Guard(() => { field.SetValue(part, convert(words[2], field.FieldType)); return true; });
				return true;
			}
		}
		return false;
	}

	private static object convert(string text, Type type)
	{
		return type == typeof(GameObject) ? Engine.Objects.FirstOrDefault(o => o.name == text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	private static void run()
	{
		float end = Engine.time + 30f;
		do
		{
			Engine.Frame();
			watch();
		}
		while (Engine.Busy && Engine.time < end);
	}

	private static void buildLoadingScene()
	{
		GameObject slider = new GameObject("LoadingSlider");
		slider.AddComponent<Slider>();
		new GameObject("LoadScene").AddComponent<LoadScene>().slider = slider.GetComponent<Slider>();
	}

	/// <summary>
	/// An object for each script, named after it, with every public field filled, and the start
	/// state that the scene would hold.
	/// </summary>
	private static void buildGameScene()
	{
		made.Clear();
		parts.Clear();
		foreach (Type script in scripts)
		{
			add(placeholder(script.Name), script);
		}
		add(placeholder("SoundManager"), typeof(AudioSource));
		add(placeholder("VolumeSlider"), typeof(Slider));
		add(placeholder("VolumeSlider"), typeof(SliderScript));
		foreach (Component part in parts.ToList())
		{
			foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object value = fill(field.Name, field.FieldType);
				if (value != null)
				{
					field.SetValue(part, value);
					foreach (GameObject o in value as GameObject[] ?? new[] { value as GameObject })
					{
						startState(field.Name, o);
					}
				}
			}
		}
		ItemManager itemManager = made["ItemManager"].GetComponent<ItemManager>();
		foreach (GameObject panel in itemManager.ItemTargetPanel)
		{
			panel.GetComponent<Image>().sprite = itemManager.ItemSprite.First(sprite => sprite.name == panel.name);
		}
		made["FadeManager"].GetComponent<CanvasGroup>().alpha = 0f;
	}

	private static void add(GameObject o, Type part)
	{
		parts.Add((Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(o, null));
	}

	private static GameObject placeholder(string name)
	{
		if (!made.TryGetValue(name, out GameObject o))
		{
			o = made[name] = new GameObject(name);
			o.AddComponent<RectTransform>();
			o.AddComponent<Image>();
			o.AddComponent<CanvasGroup>();
			if (name == "Text" || name == "HintText")
			{
				o.AddComponent<Text>();
			}
		}
		return o;
	}

	private static string[] elementNames(string field)
	{
		switch (field)
		{
		case "roomObjects":
			return new[] { "Room00", "Room01", "Room02", "Room03" };
		case "floor01Zoom00":
			return new[] { "R01_BathroomDoor00_00", "R01_Recipe00_00", "R01_TV00_00" };
		case "ItemSprite":
		case "ItemTargetPanel":
			return items;
		}
		return Enumerable.Range(0, lengths[field]).Select(i => $"{field}[{i}]").ToArray();
	}

	private static object fill(string name, Type type)
	{
		if (type == typeof(GameObject))
		{
			return placeholder(aliases.TryGetValue(name, out string alias) ? alias : name);
		}
		if (type == typeof(GameObject[]))
		{
			return elementNames(name).Select(placeholder).ToArray();
		}
		if (type == typeof(Sprite))
		{
			return new Sprite { name = name };
		}
		if (type == typeof(Sprite[]))
		{
			return elementNames(name).Select(n => new Sprite { name = n }).ToArray();
		}
		if (type == typeof(AudioClip))
		{
			return new AudioClip { name = name };
		}
		return parts.FirstOrDefault(type.IsInstanceOfType);
	}

	private static void startState(string field, GameObject o)
	{
		if (o == null)
		{
			return;
		}
		if (field.StartsWith("floor") || field.StartsWith("FloorPanel") || field.StartsWith("Movie_") && field != "Movie_Panel")
		{
			CanvasGroup group = o.GetComponent<CanvasGroup>();
			group.alpha = 0f;
			group.interactable = false;
			group.blocksRaycasts = false;
		}
		if (hidden.Contains(field) || field.StartsWith("Set_") || field == "roomObjects" && o.name != "Room00")
		{
			o.SetActive(false);
		}
	}

	/// <summary>
	/// What the screen shows of an object; a fade counts once it has ended.
	/// </summary>
	private static string[] state(GameObject o, string[] before)
	{
		CanvasGroup group = o.GetComponent<CanvasGroup>();
		Image image = o.GetComponent<Image>();
		Text text = o.GetComponent<Text>();
		Slider slider = o.GetComponent<Slider>();
		return new[]
		{
			o.activeSelf ? "shown" : "hidden",
			group == null ? null : group.alpha >= 1f ? "faded in" : group.alpha <= 0f ? "faded out" : before?[1],
			image == null ? null : "sprite " + (image.sprite?.name ?? "none"),
			text == null ? null : $"text \"{text.text}\"",
			"angle " + o.transform.eulerAngles.z,
			slider == null ? null : "value " + slider.value
		};
	}

	private static void watch()
	{
		if (Engine.sceneName != shownScene)
		{
			shownScene = Engine.sceneName;
			seen.Clear();
			changes.Add("scene " + shownScene);
		}
		foreach (GameObject o in Engine.Objects)
		{
			seen.TryGetValue(o, out string[] before);
			string[] now = state(o, before);
			for (int i = 0; before != null && i < now.Length; i++)
			{
				if (now[i] != null && now[i] != before[i])
				{
					changes.Add(o.name + " " + now[i]);
				}
			}
			seen[o] = now;
		}
	}

	/// <summary>
	/// The changes since the last print, then the scene, the turn and back buttons that show, the
	/// five item slots (the selected one marked *) and the message box.
	/// </summary>
	private static void print()
	{
		if (Application.isEditor)
		{
			Engine.DrawGizmos();
		}
		foreach (string change in changes)
		{
			Console.WriteLine("  " + change);
		}
		changes.Clear();
		string screen = $"[{Engine.sceneName}]";
		GameManager game = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		ItemManager itemManager = (ItemManager)UnityEngine.Object.FindObjectOfType(typeof(ItemManager));
		if (game != null && itemManager != null)
		{
			screen += " buttons: " + string.Join(" ", new[] { game.turnLBtn, game.turnRBtn, game.zoomDBtn }.Where(b => b.activeSelf).Select(b => b.name));
			screen += " | slots: " + string.Join(" ", itemManager.ItemListButton.Select(slot => !slot.activeSelf ? "-" : slot.GetComponent<Image>().sprite?.name + (slot.GetComponent<Image>().color.a >= 1f ? "*" : string.Empty)));
			screen += " | message: " + (itemManager.TextBox.activeSelf ? itemManager.Text.GetComponent<Text>().text : string.Empty);
		}
		Console.WriteLine(screen);
	}
}

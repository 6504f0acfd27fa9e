// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// game's scripts call, and in Engine the frame loop that the Unity player runs. Nothing is drawn or
// played: what a device would show or play is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object. A destroyed object compares equal to null, as in Unity.
	/// </summary>
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// The first component of that type on an active object.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		private static bool isNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return isNull(a) ? isNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool kept;

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// A Transform subtype (RectTransform) takes the place of the object's transform. Awake runs
		/// at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			if (component is Transform rect)
			{
				components.Remove(transform);
				transform = rect;
			}
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		/// <summary>
		/// Finds an active object by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each of this object's components.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToList())
			{
				Engine.Call(component, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}

		/// <summary>
		/// Runs the routine to its first yield at once, then on from frame to frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
		}
	}

	/// <summary>
	/// Objects have no parents here, so world and local positions are one.
	/// </summary>
	public class Transform : Component
	{
		private Vector3 angles;

		public Vector3 localPosition { get; set; }

		public Vector3 position { get => localPosition; set => localPosition = value; }

		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// Read back between 0 and 360, as in Unity.
		/// </summary>
		public Vector3 eulerAngles
		{
			get => angles;
			set => angles = new Vector3((value.x % 360f + 360f) % 360f, (value.y % 360f + 360f) % 360f, (value.z % 360f + 360f) % 360f);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;

		public bool interactable = true;

		public bool blocksRaycasts = true;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}

		public void Stop()
		{
			Console.WriteLine("sound: " + name + " stopped");
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return $"({x}, {y}, {z})";
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return $"RGBA({r}, {g}, {b}, {a})";
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.json under Application.persistentDataPath: read at first use, written on
	/// Save and when the program quits.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values;

		private static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		private static Dictionary<string, object> stored
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(file))
					{
						foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
						{
							values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return stored.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static void SetInt(string key, int value)
		{
			stored[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return stored.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			stored[key] = value;
		}

		public static void DeleteKey(string key)
		{
			stored.Remove(key);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(file, JsonSerializer.Serialize(stored));
		}
	}

	/// <summary>
	/// No assets are bundled here: nothing is loaded and nothing is left to unload.
	/// </summary>
	public static class Resources
	{
		public static void UnloadUnusedAssets()
		{
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			return new Object[0];
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("error: " + message);
		}
	}

	/// <summary>
	/// The starting program sets the platform, the system language and persistentDataPath.
	/// </summary>
	public static class Application
	{
		private static string dataPath = ".";

		public static SystemLanguage systemLanguage { get; set; }

		public static RuntimePlatform platform { get; set; }

		public static bool isEditor => platform == RuntimePlatform.OSXEditor;

		public static int targetFrameRate { get; set; } = 30;

		public static string persistentDataPath
		{
			get => dataPath;
			set
			{
				dataPath = value;
				PlayerPrefs.values = null;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("url: " + url);
		}
	}

	public static class Screen
	{
		public static int width { get; set; }

		public static int height { get; set; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public enum SystemLanguage
	{
		English,
		Japanese
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		IPhonePlayer,
		Android
	}

	public class AsyncOperation
	{
		internal string scene;

		public bool isDone { get; internal set; }

		public float progress { get; internal set; }
	}

	public class WaitForEndOfFrame
	{
	}

	/// <summary>
	/// The Scene view is text here: each drawing is printed.
	/// </summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireSphere(Vector3 center, float radius)
		{
			Console.WriteLine($"gizmo: wire sphere at {center}, radius {radius}, {color}");
		}
	}

	/// <summary>
	/// The frame loop that the Unity player runs. Time moves in frames of 1/targetFrameRate. Each
	/// frame calls Start on the behaviours of active objects that have not started, then Update on
	/// them, then the Invokes that are due, the tweens and the coroutines; a scene whose load was
	/// asked for is loaded at the frame's end. An exception from any of these is printed and the
	/// loop goes on.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();

		internal static readonly List<Func<bool>> tweens = new List<Func<bool>>();

		private static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

		private static readonly HashSet<Component> started = new HashSet<Component>();

		internal static string sceneToLoad;

		internal static AsyncOperation loading;

		/// <summary>
		/// The builders of the scenes, by name, registered by the starting program. A scene with no
		/// builder loads empty.
		/// </summary>
		public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();

		public static float time { get; private set; }

		public static float deltaTime => 1f / Application.targetFrameRate;

		public static string sceneName { get; private set; }

		public static IReadOnlyList<GameObject> Objects => objects;

		/// <summary>
		/// True while an Invoke, coroutine, tween or scene load is pending, or a behaviour waits for
		/// its Start.
		/// </summary>
		public static bool Busy => invokes.Count > 0 || coroutines.Count > 0 || tweens.Count > 0 || sceneToLoad != null || loading != null || unstarted().Any();

		private static IEnumerable<Component> unstarted()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components).Where(c => c is MonoBehaviour && !started.Contains(c));
		}

		/// <summary>
		/// Destroys every object, kept ones too, and starts time again, as a new start of the player.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList())
			{
				destroy(o);
			}
			invokes.Clear();
			tweens.Clear();
			coroutines.Clear();
			started.Clear();
			sceneToLoad = null;
			loading = null;
			time = 0f;
		}

		/// <summary>
		/// Destroys the current scene's objects, but those given to DontDestroyOnLoad, and builds the
		/// named scene.
		/// </summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject o in objects.Where(o => !o.kept).ToList())
			{
				destroy(o);
			}
			sceneName = Path.GetFileName(name);
			if (sceneBuilders.TryGetValue(sceneName, out Action build))
			{
				build();
			}
		}

		private static void destroy(GameObject o)
		{
			o.destroyed = true;
			o.components.ForEach(c => c.destroyed = true);
			objects.Remove(o);
		}

		public static void Frame()
		{
			time += deltaTime;
			foreach (Component c in unstarted().ToList())
			{
				started.Add(c);
				Call(c, "Start");
			}
			foreach (Component c in objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				if (c.gameObject.activeSelf && !c.destroyed)
				{
					Call(c, "Update");
				}
			}
			foreach (var due in invokes.Where(i => i.at <= time + 0.0001f).OrderBy(i => i.at).ToList())
			{
				invokes.Remove(due);
				if (!due.owner.destroyed)
				{
					Call(due.owner, due.method);
				}
			}
			foreach (Func<bool> tween in tweens.ToList())
			{
				if (tween())
				{
					tweens.Remove(tween);
				}
			}
			foreach (var coroutine in coroutines.ToList())
			{
				coroutines.Remove(coroutine);
				Step(coroutine.owner, coroutine.routine);
			}
			if (loading != null)
			{
				loading.progress += 0.25f;
				if (loading.progress >= 1f)
				{
					loading.isDone = true;
					sceneToLoad = loading.scene;
					loading = null;
				}
			}
			if (sceneToLoad != null)
			{
				string name = sceneToLoad;
				sceneToLoad = null;
				LoadScene(name);
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.destroyed && Guard(() => routine.MoveNext()))
			{
				coroutines.Add((owner, routine));
			}
		}

		/// <summary>
		/// Calls the method of that name, private ones too, if the component has one.
		/// </summary>
		public static object Call(Component target, string method, params object[] args)
		{
			MethodInfo info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			return info == null ? null : Guard(() => info.Invoke(target, args));
		}

		/// <summary>
		/// Runs the action and prints what it throws, as Unity's console does.
		/// </summary>
		public static T Guard<T>(Func<T> action)
		{
			try
			{
				return action();
			}
			catch (Exception e)
			{
				Exception thrown = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine($"exception: {thrown.GetType().Name} in {thrown.TargetSite?.DeclaringType?.Name}.{thrown.TargetSite?.Name}: {thrown.Message}");
				return default(T);
			}
		}

		/// <summary>
		/// Calls OnDrawGizmos on the components of the active objects, as the editor's Scene view
		/// does.
		/// </summary>
		public static void DrawGizmos()
		{
			foreach (Component c in objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList())
			{
				Call(c, "OnDrawGizmos");
			}
		}

		/// <summary>
		/// Saves PlayerPrefs, as the player does when it quits.
		/// </summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts, the start
// and the tests call. Nothing is drawn or heard; the frame loop the engine would run is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		/// <summary>
		/// This marks the object and, for a component, removes it from its object's list at once.
		/// Unity puts off destruction until the end of the current frame, and for a GameObject it
		/// also destroys the components and children, which this stub does not.
		/// </summary>
		public static void Destroy(Object target)
		{
			target.destroyed = true;
			if (target is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}

		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			// Each object gets a RectTransform here; in Unity a new GameObject gets a plain
			// Transform.
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			// This only stores the flag; Unity also calls OnEnable or OnDisable on the object's
			// scripts.
			active = value;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		/// <summary>Calls the method of that name, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var behaviour in GetComponents<MonoBehaviour>())
			{
				Engine.Call(behaviour, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal bool started;

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, null, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, methodName, (IEnumerator)Engine.Call(this, methodName));
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Engine.StartCoroutine(this, methodName, (IEnumerator)Engine.Call(this, methodName, value));
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(c => c.owner == this && c.name == methodName);
		}

		public void StopCoroutine(Coroutine routine)
		{
			Engine.StopCoroutines(c => c == routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);
		public Vector3 position;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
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

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", x, y);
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
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color(0.0f, 0.0f, 0.0f, 1.0f); } }
		public static Color white { get { return new Color(1.0f, 1.0f, 1.0f, 1.0f); } }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	/// <summary>Kept as "key=value" lines in PlayerPrefs.txt under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path != file)
				{
					file = path;
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Write(string key, string value)
		{
			Values[key] = value;
			// Each set rewrites the whole file. Unity keeps changes in memory until a public
			// PlayerPrefs.Save or quitting.
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key, float defaultValue = 0.0f)
		{
			return Values.TryGetValue(key, out string text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Write(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public static class Resources
	{
		/// <summary>No assets ship here: a blank one named by its path.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			// Unity returns null when no asset is at the path; this stub never does.
			return new T { name = path };
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		static string path = Path.GetFullPath("save");

		/// <summary>The save folder: "save" in the working folder unless set; made when asked for.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(path); return path; }
			// This setter has no match in Unity, where the property is read-only.
			set { path = value; }
		}
	}

	public static class Screen
	{
		public static bool autorotateToLandscapeLeft;
		public static bool autorotateToLandscapeRight;
		public static bool autorotateToPortrait;
		public static bool autorotateToPortraitUpsideDown;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1.0f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Plays nothing: a clip counts as playing from Play or PlayOneShot until Stop.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("sound " + name + " plays " + clip);
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1.0f)
		{
			isPlaying = true;
			Debug.Log("sound " + name + " plays " + oneShot);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>No animation runs here.</summary>
	public class Animator : Behaviour
	{
		public void SetTrigger(string name)
		{
		}
	}
}

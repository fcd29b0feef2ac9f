// Stand-in for the Unity engine, which can't be had here: the members that src/ calls, and the few that a host
// (example/, tests/) needs to build a scene and feed it input. There is no rendering, sound device or scene file.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool destroyed;

		// A GameObject goes with the children still under its transform.
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
			}
		}
	}

	public class GameObject : Object
	{
		public bool active = true;
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		// How the host sends a message: each component's public method of that name, if it has one, is called.
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				component.GetType().GetMethod(methodName, System.Type.EmptyTypes)?.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
	}

	public class Transform : Component
	{
		public List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
			{
				child.parent = null;
			}
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Time.invokes.Add((Time.time + time, this, methodName));
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
		internal static List<(float due, MonoBehaviour script, string methodName)> invokes = new List<(float, MonoBehaviour, string)>();

		// The host lets seconds pass: game time goes on by them times timeScale, and the Invokes due run.
		public static void Pass(float seconds)
		{
			time += seconds * timeScale;
			foreach (var invoke in invokes.ToArray())
			{
				if (invoke.due <= time)
				{
					invokes.Remove(invoke);
					if (!invoke.script.gameObject.destroyed)
					{
						invoke.script.GetType().GetMethod(invoke.methodName).Invoke(invoke.script, null);
					}
				}
			}
		}
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
			System.Console.WriteLine("sound: " + clip.name + " on " + gameObject.name);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
		public Rect pixelInset;

		public bool HitTest(Vector2 position)
		{
			return pixelInset.Contains(position);
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	// The host sets this frame's touches and the key that went down.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static bool quitAsked;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		// Scenes are not written: the level is only recorded.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}

		public static void Quit()
		{
			quitAsked = true;
		}
	}

	public static class PlayerPrefs
	{
		public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// max is left out.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}
}

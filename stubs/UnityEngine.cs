// Stand-in for the Unity engine: the UnityEngine, UI, Video, Audio, SceneManagement and
// EventSystems members that the game's scripts call, and the calls a host program makes to play
// the engine's part (the frame loop, input, loading a scene). Nothing is drawn or heard: a
// renderer, camera, sound or video only keeps its state, and touches are sent by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.Remove();
			}
		}

		/// <summary>
		/// The components of type T on active objects, in the order the objects were made.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (GameObject go in GameObject.All())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.Components())
					{
						if (c is T t)
						{
							found.Add(t);
						}
					}
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Clones a GameObject with its tag, components and children; the copy is named name + "(Clone)".
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = (GameObject)(Object)original;
			return (T)(Object)source.CloneAs(source.name + "(Clone)");
		}
	}

	public class GameObject : Object
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// This object's components first, then each child's in order.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : class
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			foreach (Transform child in transform)
			{
				child.gameObject.Collect(found);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Calls the named method, private ones too, on each script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Engine.Call(c, methodName, value);
				}
			}
		}

		public static GameObject Find(string name)
		{
			return scene.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal GameObject CloneAs(string cloneName)
		{
			GameObject copy = new GameObject(cloneName);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.position = transform.position;
			foreach (Component c in components)
			{
				if (!(c is Transform))
				{
					copy.components.Add(c.CloneTo(copy));
				}
			}
			foreach (Transform child in transform)
			{
				child.gameObject.CloneAs(child.gameObject.name).transform.parent = copy.transform;
			}
			return copy;
		}

		internal void Remove()
		{
			foreach (Transform child in transform)
			{
				child.gameObject.Remove();
			}
			transform.parent = null;
			scene.Remove(this);
			destroyed = true;
		}

		internal static List<GameObject> All()
		{
			return new List<GameObject>(scene);
		}

		internal static void RemoveAll()
		{
			foreach (GameObject go in All())
			{
				go.destroyed = true;
			}
			scene.Clear();
		}

		internal List<Component> Components()
		{
			return new List<Component>(components);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CloneTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CloneTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CloneTo(owner);
			copy.awoken = false;
			copy.started = false;
			return copy;
		}
	}

	/// <summary>
	/// Every turn the scripts make is about y, so the rotation is kept as a yaw alone.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		float yaw;
		public Vector3 position;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 eulerAngles
		{
			get { return new Vector3(0, yaw, 0); }
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}

		/// <summary>
		/// Moves along this object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			double turn = yaw * Math.PI / 180;
			float cos = (float)Math.Cos(turn);
			float sin = (float)Math.Sin(turn);
			position = position + new Vector3(translation.x * cos + translation.z * sin, translation.y, translation.z * cos - translation.x * sin);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			yaw = ((yaw + yAngle) % 360 + 360) % 360;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Rotate(xAngle, yAngle, zAngle);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public enum KeyCode
	{
		A,
		D,
		S,
		W,
		Escape
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public int GetInteger(string name)
		{
			integers.TryGetValue(name, out int value);
			return value;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Plays nothing: it keeps whether it plays, its volume and the last one-shot clip and scale.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public AudioClip lastOneShot;
		public float lastOneShotScale;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Play(ulong delay)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastOneShot = clip;
			lastOneShotScale = volumeScale;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Sprite : Object
	{
	}

	/// <summary>
	/// An asset is a blank object named by its path, found where a file Resources/path.* lies in the
	/// program's folder. Loaded without a type, a .controller file is an animator controller.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".controller");
			return File.Exists(file) ? Load<RuntimeAnimatorController>(path) : Load<Object>(path);
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources") + "/" + path;
			string folder = Path.GetDirectoryName(file);
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length == 0)
			{
				return null;
			}
			return new T { name = path };
		}
	}

	/// <summary>
	/// Axes have no smoothing. The host sets axes and held keys, and presses buttons and keys for
	/// one frame.
	/// </summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static float GetAxis(string axisName)
		{
			return GetAxisRaw(axisName);
		}

		public static float GetAxisRaw(string axisName)
		{
			axes.TryGetValue(axisName, out float value);
			return value;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonsDown.Contains(buttonName);
		}

		public static bool GetKey(KeyCode key)
		{
			return keysHeld.Contains(key) || keysDown.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void PressButton(string buttonName)
		{
			buttonsDown.Add(buttonName);
		}

		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		public static void HoldKey(KeyCode key, bool held)
		{
			if (held)
			{
				keysHeld.Add(key);
			}
			else
			{
				keysHeld.Remove(key);
			}
		}

		public static void ResetInputAxes()
		{
			axes.Clear();
			keysHeld.Clear();
			EndFrame();
		}

		internal static void EndFrame()
		{
			buttonsDown.Clear();
			keysDown.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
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
		/// <summary>
		/// Set by Quit; the host ends the program when it sees it.
		/// </summary>
		public static bool quitRequested;

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	/// <summary>
	/// Kept in memory for the life of the program.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			return floats.TryGetValue(key, out float value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			floats[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
			floats.Clear();
		}
	}

	/// <summary>
	/// The host's side of the engine: the frame loop.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// One frame of the given length: scripts of active objects get Awake once (all pending ones
		/// first), then Start once, then Update and LateUpdate while enabled; then the frame's button
		/// and key presses are released.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (!script.awoken && script.gameObject.activeInHierarchy)
				{
					script.awoken = true;
					Call(script, "Awake");
				}
			}
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (!script.started && script.awoken && script.enabled && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach (string step in new[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				{
					if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					{
						Call(script, step);
					}
				}
			}
			Input.EndFrame();
		}

		internal static void Call(object target, string methodName, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		/// <summary>
		/// The Image on the button's own object.
		/// </summary>
		public Image image
		{
			get { return GetComponent<Image>(); }
		}
	}
}

namespace UnityEngine.Video
{
	public class VideoClip : Object
	{
	}

	public class VideoPlayer : Behaviour
	{
		public delegate void EventHandler(VideoPlayer source);

		public event EventHandler loopPointReached;
		public VideoClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		/// <summary>
		/// The host's call for "the clip reached its end".
		/// </summary>
		public void ReachEnd()
		{
			isPlaying = false;
			if (loopPointReached != null)
			{
				loopPointReached(this);
			}
		}
	}
}

namespace UnityEngine.Audio
{
	// The scripts import this namespace and use nothing from it; this type only makes it exist.
	internal static class Unused
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene
	{
		public string name;
	}

	/// <summary>
	/// As in the engine, a load takes place after the frame: until the host builds the scene, the
	/// active scene stays the one playing.
	/// </summary>
	public static class SceneManager
	{
		static string active = "";

		/// <summary>
		/// The scene a script asked for, which the host loads after the frame; null when none.
		/// </summary>
		public static string pending;

		public static void LoadScene(string sceneName)
		{
			pending = sceneName;
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			pending = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = active };
		}

		/// <summary>
		/// The host's call: destroys every object and makes the named scene the active one.
		/// </summary>
		public static void Activate(string sceneName)
		{
			GameObject.RemoveAll();
			active = sceneName;
			pending = null;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();

		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected)
		{
			currentSelectedGameObject = selected;
		}
	}
}

// Stand-in for the Unity engine: the members the game calls; the screen is console lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine;

public class Object
{
	public string name;

	internal bool destroyed;

	/// <summary>
	/// Unity clones the original; this stub instead builds a fresh placeholder from the prefab's
	/// component type, and it works only on prefabs from Resources.Load.
	/// </summary>
	public static Object Instantiate(Object original)
	{
		Console.WriteLine("new " + original.name);
		return GameObject.Placeholder(((Prefab)original).type);
	}

	/// <summary>
	/// Unity defers destruction to the end of the frame and accepts any Object; this stub destroys
	/// at once and takes only GameObjects.
	/// </summary>
	public static void Destroy(Object obj)
	{
		GameObject gameObject = (GameObject)obj;
		Console.WriteLine(gameObject.Path + " destroyed");
		gameObject.transform.parent = null;
		gameObject.Kill();
	}

	public static bool operator ==(Object a, Object b)
	{
		return ReferenceEquals(a, null) || a.destroyed ? ReferenceEquals(b, null) || b.destroyed : ReferenceEquals(a, b);
	}

	public static bool operator !=(Object a, Object b)
	{
		return !(a == b);
	}
}

internal class Prefab : Object
{
	internal Type type;
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new List<GameObject>();

	internal List<Component> components = new List<Component>();

	internal bool placeholder;

	private bool active = true;

	public Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		this.transform = this.AddComponent<Transform>();
		scene.Add(this);
	}

	public bool activeInHierarchy
	{
		get { return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
	}

	internal string Path
	{
		get { return this.transform.parent == null ? this.name : this.transform.parent.gameObject.Path + "/" + this.name; }
	}

	public static GameObject Find(string name)
	{
		return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
	}

	public void SetActive(bool value)
	{
		if (this.active != value)
		{
			this.active = value;
			Console.WriteLine(this.Path + (value ? " shown" : " hidden"));
		}
	}

	public T GetComponent<T>() where T : Component
	{
		return (T)this.GetComponent(typeof(T));
	}

	/// <summary>
	/// On a placeholder object a missing component is added and returned, where Unity returns null.
	/// </summary>
	public Component GetComponent(Type type)
	{
		Component component = this.components.FirstOrDefault(type.IsInstanceOfType);
		return component == null && this.placeholder ? this.AddComponent(type) : component;
	}

	public T AddComponent<T>() where T : Component
	{
		return (T)this.AddComponent(typeof(T));
	}

	public Component AddComponent(Type type, Action<Component> fill = null)
	{
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		fill?.Invoke(component);
		this.components.Add(component);
		Engine.Call(component, "Awake");
		return component;
	}

	// A prefab of the missing art: component `type`, each GameObject or widget field a blank child named after it.
	internal static GameObject Placeholder(Type type)
	{
		GameObject gameObject = new GameObject(type.Name) { placeholder = true };
		gameObject.AddComponent(type, component =>
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component)))
				{
					GameObject child = new GameObject(field.Name) { placeholder = true };
					child.transform.parent = gameObject.transform;
					field.SetValue(component, field.FieldType == typeof(GameObject) ? child : child.GetComponent(field.FieldType));
				}
			}
		});
		return gameObject;
	}

	internal void Kill()
	{
		this.destroyed = true;
		this.components.ForEach(component => component.destroyed = true);
		scene.Remove(this);
		this.transform.children.ToList().ForEach(child => child.gameObject.Kill());
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }

	public Transform transform
	{
		get { return this.gameObject.transform; }
	}
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool started;

	private List<IEnumerator> coroutines = new List<IEnumerator>();

	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext())
		{
			this.coroutines.Add(routine);
		}
	}

	// As in Unity, a name stops only what StartCoroutine(name) started, and none is here.
	public void StopCoroutine(string methodName)
	{
	}

	internal void MoveCoroutines()
	{
		foreach (IEnumerator routine in this.coroutines.ToArray())
		{
			// Waits by wall-clock time, while Unity counts WaitForSeconds in scaled game time.
			bool waiting = routine.Current is WaitForSeconds seconds && DateTime.Now < seconds.until || routine.Current is WWW www && !www.isDone;
			if (!waiting && !routine.MoveNext())
			{
				this.coroutines.Remove(routine);
			}
		}
	}
}

public class Transform : Component
{
	private Transform parentTransform;

	internal List<Transform> children = new List<Transform>();

	public Vector3 localScale = Vector3.one;

	public Vector3 localPosition;

	public Transform parent
	{
		get { return this.parentTransform; }
		// Only relinks; Unity's parent setter keeps the world position by adjusting local values,
		// which this stub leaves unchanged.
		set
		{
			this.parentTransform?.children.Remove(this);
			this.parentTransform = value;
			value?.children.Add(this);
		}
	}

	public int childCount
	{
		get { return this.children.Count; }
	}

	public Transform GetChild(int index)
	{
		return this.children[index];
	}
}

public struct Vector3
{
	public float x;

	public float y;

	public float z;

	/// <summary>
	/// Unity exposes one and zero as read-only properties; here they are static fields that can be
	/// overwritten.
	/// </summary>
	public static Vector3 one = new Vector3 { x = 1f, y = 1f, z = 1f };

	public static Vector3 zero = new Vector3();
}

public static class Debug
{
	public static void Log(object message)
	{
		Console.WriteLine(message);
	}
}

public static class Screen
{
	public static int sleepTimeout;
}

public static class SystemInfo
{
	/// <summary>
	/// Returns the machine name, not the per-device identifier Unity provides.
	/// </summary>
	public static string deviceUniqueIdentifier
	{
		get { return Environment.MachineName; }
	}
}

public static class PlayerPrefs
{
	// key=value lines; the last one wins
	private static string path = AppContext.BaseDirectory + "PlayerPrefs.txt";

	public static string GetString(string key)
	{
		return File.Exists(path) ? File.ReadLines(path).Where(line => line.StartsWith(key + "=")).Select(line => line.Substring(key.Length + 1)).LastOrDefault() ?? string.Empty : string.Empty;
	}

	public static void SetString(string key, string value)
	{
		File.AppendAllLines(path, new[] { key + "=" + value });
	}

	public static int GetInt(string key)
	{
		int.TryParse(GetString(key), out int value);
		return value;
	}

	public static void SetInt(string key, int value)
	{
		SetString(key, value.ToString());
	}
}

public static class Resources
{
	// Prefabs/ui/X: a placeholder prefab of component X; else a file under Resources/ beside the build.
	public static Object Load(string path)
	{
		if (path.StartsWith("Prefabs/ui/"))
		{
			string typeName = path.Substring(11);
			return new Prefab { name = typeName, type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(typeName)).First(type => type != null) };
		}
		string file = Directory.GetFiles(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path)), System.IO.Path.GetFileName(path) + ".*").FirstOrDefault();
		if (file == null)
		{
			return null;
		}
		// Any file not ending in .txt loads as an empty AudioClip, whereas Unity returns the
		// asset's own type.
		return file.EndsWith(".txt") ? new TextAsset { name = path, text = File.ReadAllText(file) } : new AudioClip { name = path };
	}
}

public class TextAsset : Object
{
	public string text;
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
	public AudioClip clip;

	public float volume = 1f;

	public bool loop;

	public void Play()
	{
		Console.WriteLine(this.gameObject.Path + " plays " + this.clip?.name + (this.loop ? " (loop)" : string.Empty));
	}

	public void PlayOneShot(AudioClip clip)
	{
		Console.WriteLine(this.gameObject.Path + " plays " + clip?.name);
	}
}

public class WaitForSeconds
{
	internal DateTime until;

	public WaitForSeconds(float seconds)
	{
		this.until = DateTime.Now.AddSeconds(seconds);
	}
}

public class WWWForm
{
	internal Dictionary<string, string> fields = new Dictionary<string, string>();

	public void AddField(string fieldName, string value)
	{
		this.fields[fieldName] = value;
	}
}

// over HttpClient, which honours http_proxy
public class WWW
{
	private static HttpClient client = new HttpClient();

	private Task task;

	public string text;

	public string error;

	public WWW(string url, WWWForm form = null)
	{
		this.task = this.Fetch(url, form);
	}

	public bool isDone
	{
		get { return this.task.IsCompleted; }
	}

	private async Task Fetch(string url, WWWForm form)
	{
		try
		{
			HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			if (response.IsSuccessStatusCode)
			{
				this.text = await response.Content.ReadAsStringAsync();
			}
			else
			{
				this.error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
		}
		catch (Exception exception)
		{
			this.error = exception.Message;
		}
	}
}

// Not Unity's: plays a frame, and clicks an object, for the Player and the tests.
public static class Engine
{
	public static void Frame()
	{
		foreach (GameObject gameObject in GameObject.scene.ToArray())
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				if (behaviour == null || !gameObject.activeInHierarchy || !behaviour.enabled)
				{
					continue;
				}
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				Call(behaviour, "Update");
				behaviour.MoveCoroutines();
			}
		}
	}

	public static void Click(string line)
	{
		string[] words = line.Trim().Split(' ');
		int index = words.Length > 1 && int.TryParse(words[1], out int number) ? number - 1 : 0;
		GameObject target = GameObject.scene.Where(go => go.name == words[0] && go.activeInHierarchy).ElementAtOrDefault(index);
		UIEventListener listener = target?.components.OfType<UIEventListener>().FirstOrDefault();
		if (listener?.onClick == null)
		{
			Console.WriteLine("nothing to click: " + line);
			return;
		}
		listener.onClick(target);
	}

	internal static void Call(object target, string method)
	{
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
	}
}

// Stand-in for the Unity engine: only the members that the scripts and the example call. It renders
// nothing and downloads nothing; PlayerPrefs are kept in PlayerPrefs.txt in the working folder.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject {
		public string name, tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method of that name on every component that has one, as Awake and Start are called.
		public void SendMessage (string methodName) {
			foreach (Component component in components) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (component, null);
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3 (1, 1, 1);
	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Debug.Log (message);
		}

		// Runs the coroutine to its end at once: nothing here has to wait.
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext ()) {
			}
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Texture2D : Object {
	}

	public class Sprite : Object {
		public Texture2D texture;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			return new Sprite { texture = texture };
		}
	}

	// Downloads nothing: its texture is a blank one named after the address asked for.
	public class WWW {
		public Texture2D texture;

		public WWW (string url) {
			texture = new Texture2D { name = url };
		}

		public void LoadImageIntoTexture (Texture2D tex) {
			tex.name = texture.name;
		}

		// Nothing was downloaded, so there is no buffer to release.
		public void Dispose () {
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class PlayerPrefs {
		const string archivo = "PlayerPrefs.txt";
		static Dictionary<string, string> valores = File.Exists (archivo)
			? File.ReadAllLines (archivo).Select (l => l.Split (new char[] { '\t' }, 2)).ToDictionary (l => l [0], l => l [1])
			: new Dictionary<string, string> ();

		static void Guardar () {
			File.WriteAllLines (archivo, valores.Select (v => v.Key + "\t" + v.Value));
		}

		public static bool HasKey (string key) {
			return valores.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return HasKey (key) ? int.Parse (valores [key]) : 0;
		}

		public static string GetString (string key) {
			return HasKey (key) ? valores [key] : "";
		}

		public static void SetInt (string key, int value) {
			SetString (key, value.ToString ());
		}

		public static void SetString (string key, string value) {
			valores [key] = value;
			Guardar ();
		}

		public static void DeleteKey (string key) {
			valores.Remove (key);
			Guardar ();
		}

		public static void DeleteAll () {
			valores.Clear ();
			Guardar ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public static class Random {
		static System.Random generador = new System.Random ();

		// The maximum is excluded, as in the engine's integer Range.
		public static int Range (int min, int max) {
			return generador.Next (min, max);
		}
	}
}

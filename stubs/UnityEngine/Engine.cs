// Stand-in of the Unity engine: components, resources, scenes, settings and services that the
// scripts call, each a plain version of what the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class SerializeField : Attribute { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { Escape }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
		public float progress;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	// The host moves its transform by velocity every frame.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> values = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) { values [name] = value; }

		public int GetInteger (string name)
		{
			int value;
			values.TryGetValue (name, out value);
			return value;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }

		public void Pause () { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Camera : Behaviour
	{
		public float aspect;

		// The first camera on an active object tagged MainCamera.
		public static Camera main {
			get { return Host.Objects ().Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		// Plain mapping: a screen point is its offset in world units from the camera.
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return new Vector3 (transform.position.x + position.x, transform.position.y + position.y, 0);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { ints [key] = value; }

		public static void DeleteAll () { ints.Clear (); }
	}

	// Set by the host: the key released this frame, the pointer held and where it is.
	public static class Input
	{
		public static KeyCode? released;
		public static bool mouseHeld;
		public static Vector3 mousePosition;

		public static bool GetKeyUp (KeyCode key) { return released == key; }

		public static bool GetMouseButton (int button) { return mouseHeld; }
	}

	public static class Application
	{
		internal static readonly string gameFolder = AppContext.BaseDirectory.TrimEnd ('/', '\\');
		public static string dataPath = gameFolder;
		public static bool quitRequested;

		public static bool isPlaying { get { return true; } }

		public static void Quit ()
		{
			quitRequested = true;
			Debug.Log ("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Resources
	{
		// A registered prefab, else a text file under <dataPath>/Resources, with or without its
		// extension, else null.
		public static Object Load (string path)
		{
			GameObject prefab;
			if (Host.prefabs.TryGetValue (path, out prefab))
				return prefab;
			string file = Path.Combine (Application.dataPath, "Resources", path);
			string folder = Path.GetDirectoryName (file);
			if (!File.Exists (file) && Directory.Exists (folder))
				file = Directory.GetFiles (folder, Path.GetFileName (file) + ".*").FirstOrDefault ();
			return file == null || !File.Exists (file) ? null : new TextAsset { text = File.ReadAllText (file) };
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }

		public static void ReportProgress (string achievement, double progress, Action<bool> callback) { Active.ReportProgress (achievement, progress, callback); }

		public static void ShowAchievementsUI () { Active.ShowAchievementsUI (); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievement, double progress, Action<bool> callback);
		void ShowAchievementsUI ();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	// Loads happen at the end of the frame: every object not kept is destroyed, then the scene's
	// registered objects are built.
	public static class SceneManager
	{
		public static void LoadScene (string name) { Host.Load (name); }

		public static AsyncOperation LoadSceneAsync (string name) { return Host.Load (name); }

		public static Scene GetActiveScene () { return new Scene { name = Host.activeScene }; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
		public float fillAmount = 1;
	}
}

// Stand-in for the Unity engine (UnityEngine), which does not run here: the values, assets and
// services that src/ calls. Art is a blank placeholder that has only a name; nothing is drawn or
// heard, and Application prints what it would open.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString() {
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public override string ToString() {
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ", " + w.ToString("0.0") + ")";
		}
	}

	/// <summary>
	/// Saved values by key, each kept with its type: an int key read as a string gives the default.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "") {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			return Engine.resources[path];
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		/// <summary>
		/// max is exclusive.
		/// </summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		static int timeout;

		public static int sleepTimeout {
			get { return timeout; }
			set {
				timeout = value;
				Console.WriteLine("[Screen] sleepTimeout " + (value == SleepTimeout.NeverSleep ? "NeverSleep" : value.ToString()));
			}
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}

		public static void Quit() {
			Console.WriteLine("[Application] Quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("[Application] OpenURL " + url);
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		/// <summary>
		/// True while the key is held: Engine.keys holds it for one frame.
		/// </summary>
		public static bool GetKey(KeyCode key) {
			return Engine.keys.Contains(key);
		}

		/// <summary>
		/// True on the frame the key is first held: held now, and not in the frame before.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) {
			return Engine.keys.Contains(key) && !Engine.keysBefore.Contains(key);
		}
	}

	public class HideInInspector : Attribute { }

	public class Texture : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AnimationClip : Object {
		public float length;
	}

	public class Material : Object {
		public Texture mainTexture;

		public override string ToString() {
			return name + " (" + mainTexture + ")";
		}
	}

	public class Camera : Component {
		/// <summary>
		/// The scene's first active camera.
		/// </summary>
		public static Camera main {
			get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;

		/// <summary>
		/// Leaves a "One shot audio" object at the point, holding the clip.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			go.AddComponent<AudioSource>().clip = clip;
		}
	}

	/// <summary>
	/// Legacy animation: a clip plays until its length of frame time has run.
	/// </summary>
	public class Animation : Component {
		public AnimationClip[] clips;
		public AnimationClip playing;
		float end;

		public bool isPlaying { get { return Engine.time < end; } }

		public bool Play(string animation) {
			playing = clips.First(c => c.name == animation);
			end = Engine.time + playing.length;
			return true;
		}
	}
}

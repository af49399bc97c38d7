// A stand-in for the engine's clock, input and player loop: only what the scripts call, and what
// the example needs to play frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Time {
		// The time at the frame's start, and the frame's seconds.
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		internal static Dictionary<string, float> axes = new ();
		internal static ICollection<string> pressed = new List<string> ();

		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
		public static bool GetButtonDown (string buttonName) => pressed.Contains (buttonName);
		public static bool GetKey (string name) => pressed.Contains (name);
		public static bool GetKeyDown (string name) => pressed.Contains (name);
	}

	public static class Application {
		internal static bool quit;

		public static void Quit () { quit = true; }
	}

	// Plays the scene's objects frame by frame.
	public static class Player {
		public static readonly List<GameObject> scene = new ();
		static readonly HashSet<MonoBehaviour> started = new ();

		// Empties the scene and sets the clock back.
		public static void Reset () {
			scene.Clear ();
			started.Clear ();
			Time.time = Time.deltaTime = 0;
			Application.quit = false;
		}

		// Runs each active object's Start once, then Update on them all; false once Quit is called.
		public static bool Play (float seconds, Dictionary<string, float> axes, ICollection<string> pressed) {
			Time.time += Time.deltaTime;
			Time.deltaTime = seconds;
			Input.axes = axes;
			Input.pressed = pressed;
			for (var again = true; again;) {
				again = false;
				foreach (var b in Behaviours ())
					if (b.gameObject.activeSelf && started.Add (b)) {
						Call (b, "Start");
						again = true;
					}
			}
			foreach (var b in Behaviours ())
				if (b.gameObject.activeSelf && started.Contains (b))
					Call (b, "Update");
			return !Application.quit;
		}

		static List<MonoBehaviour> Behaviours () => scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		static void Call (MonoBehaviour b, string name) {
			b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
		}
	}
}

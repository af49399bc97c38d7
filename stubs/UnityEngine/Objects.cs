// A stand-in for the engine's objects, components, transforms and line renderers: only what the
// scripts call, and what the example needs to build the scene and read it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine {
	public class Object {
		// Copies the object with its components and their field values; a reference to the
		// original's own object or components points at the copy's.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var from = (GameObject) original;
			var copy = new GameObject ();
			copy.SetActive (from.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = from.transform.localScale;
			var map = new Dictionary<object, object> { [from] = copy, [from.transform] = copy.transform };
			foreach (var c in from.components)
				map[c] = copy.Add ((Component) Activator.CreateInstance (c.GetType ()));
			foreach (var c in from.components)
				for (var t = c.GetType (); t != typeof (MonoBehaviour) && t != typeof (Component); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var v = f.GetValue (c);
						f.SetValue (map[c], v != null && map.TryGetValue (v, out var m) ? m : v is Array a ? a.Clone () : v);
					}
			return copy;
		}

		// The object no longer plays; destroying it again does nothing.
		public static void Destroy (Object obj) {
			Player.scene.Remove ((GameObject) obj);
		}
	}

	public class GameObject : Object {
		public readonly Transform transform;
		internal readonly List<Component> components = new ();
		public bool activeSelf { get; private set; } = true;

		// A new object is in the scene and plays.
		public GameObject () {
			transform = new Transform { gameObject = this };
			Player.scene.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> () where T : Component, new () => Add (new T ());

		internal T Add<T> (T c) where T : Component {
			c.gameObject = this;
			components.Add (c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component {
		Transform up;
		Quaternion localRotation = Quaternion.identity;
		readonly List<Transform> children = new ();
		public Vector3 localPosition;
		public Vector3 localScale = new (1, 1, 1);

		public Transform parent {
			get => up;
			set { up = value; value.children.Add (this); }
		}
		public Vector3 position {
			get => up == null ? localPosition : new (up.position.N + (up.rotation * localPosition).N);
			set => localPosition = up == null ? value : new Quaternion (Numerics.Quaternion.Inverse (up.rotation.N)) * new Vector3 (value.N - up.position.N);
		}
		public Quaternion rotation {
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : new Quaternion (Numerics.Quaternion.Inverse (up.rotation.N)) * value;
		}
		public Vector3 eulerAngles { set => rotation = Quaternion.Euler (value.x, value.y, value.z); }

		// Moves along the transform's own axes.
		public void Translate (Vector3 translation) { position = new (position.N + (rotation * translation).N); }
		public Transform GetChild (int index) => children[index];
	}

	public class LineRenderer : Component {
		public float startWidth, endWidth;
		public Vector3[] positions = new Vector3[0];

		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount (int count) { Array.Resize (ref positions, count); }
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
	}
}

// A stand-in for the Unity engine, which can't be had here: objects, components and the scene tree,
// only the members that src/Scripts and the example call, under Unity's names. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original) =>
			Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);

		// Copies a prefab (or any object) with its children into the scene; the copy is sent Awake and starts next frame.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = ((GameObject)original).Copy();
			copy.name += "(Clone)";
			copy.transform.position = position;
			foreach (var b in Engine.Behaviours(copy)) b.Call("Awake");
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here: a component throws an invalid cast, where Unity
		/// removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);

		public static void DontDestroyOnLoad(Object target) => Engine.kept.Add((GameObject)target);

		public static Object[] FindObjectsOfType(Type type) =>
			Engine.Live().SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		// As in Unity, a new object stands in the scene; Engine.Prefab takes one out of it.
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.roots.Add(this);
		}

		public GameObject gameObject => this;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b && Engine.IsLive(this)) b.Call("Awake");
			return c;
		}

		public void SendMessage(string methodName, object value) {
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
		}

		// By name, or by a "Parent/Child" path, among the objects live in the scene.
		public static GameObject Find(string name) {
			var path = name.Split('/');
			return Engine.Live().FirstOrDefault(g => {
				var t = g.transform;
				for (int i = path.Length - 1; i >= 0; i--, t = t.parent) {
					if (t == null || t.gameObject.name != path[i]) return false;
				}
				return true;
			});
		}

		internal GameObject Copy() {
			var copy = new GameObject(name) { tag = tag };
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			foreach (var c in components) copy.components.Add(c.CopyTo(copy));
			foreach (var child in transform.children) child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// Field values copied, as Instantiate does.
		internal Component CopyTo(GameObject owner) {
			// A shallow copy: fields pointing at the original's own objects still point there,
			// where Unity's Instantiate points them into the copy.
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b) b.started = false;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		// Calls a message method by name, public or not, if the script has one.
		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	// Positions are kept per object: a child's is not read by the scripts.
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get => parentTransform;
			set {
				if (parentTransform == null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
				parentTransform = value;
				value.children.Add(this);
			}
		}

		public Transform root => parent == null ? this : parent.root;

		public void Translate(float x, float y, float z) {
			position.x += x;
			position.y += y;
			position.z += z;
		}
	}

	public class RectTransform : Transform { }
}

// A stand-in for the Unity engine, which can't be had here: values, physics and UI types, only the members
// that src/Scripts and the example call, under Unity's names. No renderer: a text is what the screen shows.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public class Rigidbody2D : Component {
		/// <summary>
		/// No gravity, unlike Unity: velocity changes only when scripts set it.
		/// </summary>
		public Vector2 velocity;
	}

	public class Collision2D {
		internal Collision2D(GameObject other) => gameObject = other;

		public GameObject gameObject { get; }
	}

	public class GUIText : Behaviour {
		public string text;
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Text : Behaviour {
		public string text;
	}

	public class Slider : Behaviour { }

	// The host clicks a button through onClick; one that is not interactable takes no click.
	public class Button : Behaviour {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent : UnityEvent { }
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		UnityAction calls;

		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}
}

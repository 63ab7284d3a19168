// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform,
// kept as objects in memory (see README). It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;
		internal virtual bool Gone => destroyed;

		// Unity's null rule: a destroyed object is false and equals null.
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Gone;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Clone();
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Wake();
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf((Component)(Object)original)] as T;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene)
				Engine.objects.Add(this);
		}

		/// <summary>
		/// Only Awake is run here, for behaviours that have not had it; OnEnable and OnDisable are
		/// never sent in this stub, as Unity would send them.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			Attach(component);
			Wake();
			return component;
		}

		void Attach(Component component)
		{
			components.Add(component);
			if (inScene && component is MonoBehaviour behaviour)
				Engine.behaviours.Add(behaviour);
		}

		// Awake runs once on each behaviour of an active scene object, even a disabled one.
		internal void Wake()
		{
			if (!inScene || !activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				behaviour.awoken = true;
				Engine.Call(behaviour, "Awake");
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Wake();
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name, true) { tag = tag, activeSelf = activeSelf };
			foreach (Component component in components.Skip(1))
				copy.Attach(component.CopyTo(copy));
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			foreach (Transform child in transform.children)
			{
				Transform childCopy = child.gameObject.Clone().transform;
				childCopy.SetParent(copy.transform);
				childCopy.localPosition = child.localPosition;
			}
			return copy;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		/// <summary>
		/// Components on inactive children are found too, while Unity's GetComponentInChildren
		/// skips inactive objects unless asked to include them.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(behaviour, methodName, value, out _);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				foreach (MonoBehaviour behaviour in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					received |= Engine.Call(behaviour, methodName, null, out _);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		// A name at any depth, or a path from a root; active objects only.
		public static GameObject Find(string name)
		{
			if (!name.Contains('/'))
				return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
			string[] path = name.Split(new[] { '/' }, 2);
			Transform found = Engine.Live().Where(g => g.transform.parent == null && g.name == path[0])
				.Select(g => g.transform.Find(path[1])).FirstOrDefault(t => t != null);
			return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
		}

		public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		internal override bool Gone => destroyed || gameObject.destroyed;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = false;
			return copy;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			Engine.Call(this, methodName, null, out object routine);
			return StartCoroutine((IEnumerator)routine);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
			return new Coroutine();
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		// Rotation and scale are not composed: a child's rotation is its own.
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 position
		{
			// The parent's rotation does not turn the child's offset here, whereas Unity applies
			// the parent's rotation and scale to localPosition.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		public Transform GetChild(int index) => children[index];

		// A child name or path; inactive children too.
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
				found = found?.children.FirstOrDefault(c => c.gameObject.name == part && !c.Gone);
			return found;
		}

		public void Translate(Vector3 translation) => position = position + rotation * translation;
	}
}

// Stand-in for UnityEngine.GameObject (Unity 3.x): name, tag, layer, the Unity 3 `active` flag (each
// object has its own; SetActiveRecursively sets a whole branch), components, lookups and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_inScene;
		Transform m_transform;

		public int layer;
		/// <summary>
		/// Any string is accepted as a tag and any int as a layer. Unity throws for a tag not
		/// defined in the tag manager and reports an error for a layer outside 0 to 31.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			m_inScene = inScene;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (inScene) EngineLoop.Register(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }

		// Unity 3: the object's own flag; a child of an inactive parent keeps its own.
		public bool active
		{
			get { return m_active && !m_destroyed; }
			set { SetActiveSelf(value); }
		}

		public void SetActiveRecursively(bool state)
		{
			SetActiveSelf(state);
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.SetActiveRecursively(state);
		}

		void SetActiveSelf(bool value)
		{
			if (m_active == value) return;
			m_active = value;
			if (!m_inScene) return;
			foreach (Component c in m_components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || !b.m_enabled) continue;
				if (value) b.OnBecameActive();
				else b.OnBecameInactive();
			}
		}

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			EngineLoop.FillEmptyCollections(c);
			Attach(c);
			if (m_inScene && active) c.OnAdded();
			return c;
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			c.name = name;
			m_components.Add(c);
			foreach (RequireComponent req in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in m_components)
				if (c is T t && c.IsAlive) return t;
			return null;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && c.IsAlive) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				if (c.IsAlive && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			if (!active) return null;
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in m_transform.m_children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in m_components) if (c is T t && c.IsAlive) list.Add(t);
			return list.ToArray();
		}

		void CollectInChildren<T>(List<T> list, bool includeInactive) where T : class
		{
			if (!includeInactive && !active) return;
			foreach (Component c in m_components) if (c is T t && c.IsAlive) list.Add(t);
			foreach (Transform child in m_transform.m_children)
				child.gameObject.CollectInChildren(list, includeInactive);
		}

		// ---- shortcuts of Unity 3 ----
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// ---- messages ----
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb && mb.IsAlive && EngineLoop.CallMessage(mb, methodName, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- scene lookups ----
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (!go.active || go.name != parts[0]) continue;
				if (parts.Length > 1 && go.transform.parent != null) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.gameObject.active) return t.gameObject;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in EngineLoop.AllObjects())
				if (go.active && go.tag == tag) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		// ---- cloning (Object.Instantiate) ----
		internal GameObject CloneHierarchy(Action<Transform> place)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			GameObject copy = CopyTree(null, map, made);
			copy.name = name + "(Clone)";
			foreach (GameObject go in made)
				foreach (Component c in go.m_components)
					if (!(c is Transform))
					{
						EngineLoop.CopySerializedFields(c.m_copiedFrom, c, map);
						c.CopyEngineState(c.m_copiedFrom);
					}
			if (place != null) place(copy.transform);
			foreach (GameObject go in made)
			{
				go.m_inScene = true;
				EngineLoop.Register(go);
			}
			foreach (GameObject go in made)
				if (go.active)
					foreach (Component c in go.m_components.ToArray()) c.OnAdded();
			return copy;
		}

		GameObject CopyTree(Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(name, false);
			go.m_active = m_active;
			go.layer = layer;
			go.tag = tag;
			made.Add(go);
			map[this] = go;
			map[m_transform] = go.m_transform;
			go.m_transform.m_localPosition = m_transform.m_localPosition;
			go.m_transform.m_localRotation = m_transform.m_localRotation;
			go.m_transform.m_localScale = m_transform.m_localScale;
			if (parent != null)
			{
				go.m_transform.m_parent = parent;
				parent.m_children.Add(go.m_transform);
			}
			foreach (Component c in m_components)
			{
				if (c is Transform || !c.IsAlive) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_copiedFrom = c;
				nc.m_gameObject = go;
				nc.name = go.name;
				if (c is Behaviour b) ((Behaviour)nc).m_enabled = b.m_enabled;
				go.m_components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in m_transform.m_children)
				child.gameObject.CopyTree(go.m_transform, map, made);
			return go;
		}

		internal override Object CloneAsset() { return CloneHierarchy(null); }
	}
}

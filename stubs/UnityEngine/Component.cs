// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity 3.x): the lifecycle (Awake on
// add, OnEnable/OnDisable, Start before the first Update), Invoke under Time.timeScale, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal Component m_copiedFrom;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject == null ? null : m_gameObject.transform; } }
		public override string name
		{
			get { return m_gameObject == null ? base.name : m_gameObject.name; }
			set { if (m_gameObject == null) base.name = value; else m_gameObject.name = value; }
		}
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		/// <summary>
		/// T may be any class or interface here, so interface types such as IUIListObject can be
		/// looked up; Unity 3.x limits T to Component. The same holds for the other generic lookups
		/// below.
		/// </summary>
		public T GetComponent<T>() where T : class { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : class { return m_gameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type)
		{
			foreach (Component c in m_gameObject.GetComponentsInChildren<Component>())
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class { return m_gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T[] GetComponents<T>() where T : class { return m_gameObject.GetComponents<T>(); }

		public Animation animation { get { return m_gameObject.animation; } }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public Camera camera { get { return m_gameObject.camera; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }

		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }

		// called when the component comes alive in an active object of the scene
		internal virtual void OnAdded() { }

		// what Instantiate copies of an engine component beyond its public fields
		internal virtual void CopyEngineState(Component source) { }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal bool m_awoken;
		internal bool m_started;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (m_gameObject == null || !m_gameObject.m_inScene || !m_gameObject.active) return;
				if (value) OnBecameActive();
				else OnBecameInactive();
			}
		}

		internal override void OnAdded()
		{
			if (!m_awoken)
			{
				m_awoken = true;
				if (this is MonoBehaviour) EngineLoop.CallMessage((MonoBehaviour)this, "Awake", null);
			}
			if (m_enabled && m_gameObject.active && IsAlive && this is MonoBehaviour)
				EngineLoop.CallMessage((MonoBehaviour)this, "OnEnable", null);
		}

		// per-frame work of the engine's own components (animation, audio)
		internal virtual void FrameTick() { }

		internal virtual void OnBecameActive()
		{
			if (!m_awoken) { OnAdded(); return; }
			if (this is MonoBehaviour) EngineLoop.CallMessage((MonoBehaviour)this, "OnEnable", null);
		}

		internal virtual void OnBecameInactive()
		{
			if (this is MonoBehaviour mb)
			{
				if (!m_gameObject.active) mb.m_coroutines.Clear();
				EngineLoop.CallMessage(mb, "OnDisable", null);
			}
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator m_routine;
		internal string m_name;
		internal object m_waitFor;
		internal bool m_done;
		internal Coroutine m_inner;
	}

	/// <summary>
	/// This stub's MonoBehaviour offers only Invoke and StartCoroutine; unlike Unity, it has no
	/// InvokeRepeating, CancelInvoke, StopCoroutine or StopAllCoroutines.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();
		internal readonly List<KeyValuePair<string, float[]>> m_invokes = new List<KeyValuePair<string, float[]>>();

		public MonoBehaviour() { }

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time)
		{
			m_invokes.Add(new KeyValuePair<string, float[]>(methodName, new float[] { Time.time + time, -1f }));
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		Coroutine StartCoroutine(IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { m_routine = routine, m_name = name };
			EngineLoop.StepCoroutine(co);
			if (!co.m_done) m_coroutines.Add(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = EngineLoop.CallForResult(this, methodName, value) as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine(routine, methodName);
		}

	}
}

// Stand-in for the Unity player loop. Not a Unity type: the one static entry the host (player/) and the
// tests use to step frames with a fixed Time.deltaTime, to load a scene by name and to clear the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float FrameSeconds = 0.02f;

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static string s_pendingLevel;
		static bool s_pendingAdditive;
		static float s_fixedAccumulator;

		// The host creates a scene's root objects when the game loads it by name.
		public static Action<string> SceneLoader;

		// Errors and exceptions the game raised, as Unity's console would show them.
		public static readonly List<string> Errors = new List<string>();

		internal static void Register(GameObject go) { s_objects.Add(go); }

		internal static List<GameObject> AllObjects()
		{
			List<GameObject> list = new List<GameObject>(s_objects.Count);
			foreach (GameObject go in s_objects) if (!go.m_destroyed) list.Add(go);
			return list;
		}

		// ---- the loop ----
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void RunSeconds(float seconds)
		{
			Step(Math.Max(1, (int)Math.Ceiling(seconds / FrameSeconds)));
		}

		static void Frame()
		{
			Time.frameCount++;
			// Each frame lasts exactly FrameSeconds scaled by timeScale, for example 0.02 s at
			// scale 1 or 0.01 s at 0.5. Unity's deltaTime instead follows the real length of each
			// frame.
			Time.deltaTime = FrameSeconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += FrameSeconds;
			List<MonoBehaviour> live = LiveBehaviours();
			foreach (MonoBehaviour mb in live)
				if (!mb.m_started && Runs(mb)) { mb.m_started = true; CallMessage(mb, "Start", null); }
			s_fixedAccumulator += Time.deltaTime;
			while (s_fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				s_fixedAccumulator -= Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in live) if (mb.m_started && Runs(mb)) CallMessage(mb, "FixedUpdate", null);
				Physics.Step(Time.fixedDeltaTime);
			}
			foreach (MonoBehaviour mb in live) if (mb.m_started && Runs(mb)) CallMessage(mb, "Update", null);
			foreach (Behaviour b in LiveComponents<Behaviour>()) if (Runs(b)) b.FrameTick();
			foreach (MonoBehaviour mb in live) if (mb.IsAlive) RunInvokes(mb);
			foreach (MonoBehaviour mb in live) if (mb.IsAlive && mb.gameObject.active) RunCoroutines(mb);
			foreach (MonoBehaviour mb in live) if (mb.m_started && Runs(mb)) CallMessage(mb, "LateUpdate", null);
			foreach (MonoBehaviour mb in live) if (mb.m_started && Runs(mb)) CallMessage(mb, "OnGUI", null);
			GUI.EndFrame();
			Input.EndFrame();
			FlushDestroyed();
			if (s_pendingLevel != null)
			{
				string level = s_pendingLevel;
				s_pendingLevel = null;
				LoadScene(level, s_pendingAdditive);
			}
		}

		static bool Runs(Behaviour b) { return b.IsAlive && b.m_enabled && b.gameObject.active; }

		static List<MonoBehaviour> LiveBehaviours() { return LiveComponents<MonoBehaviour>(); }

		static List<T> LiveComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in AllObjects())
				foreach (Component c in go.m_components)
					if (c is T t && c.IsAlive) list.Add(t);
			return list;
		}

		static void RunInvokes(MonoBehaviour mb)
		{
			foreach (KeyValuePair<string, float[]> inv in mb.m_invokes.ToArray())
			{
				if (!mb.m_invokes.Contains(inv) || inv.Value[0] > Time.time + 1e-5f) continue;
				if (inv.Value[1] > 0f) inv.Value[0] += inv.Value[1];
				else mb.m_invokes.Remove(inv);
				CallMessage(mb, inv.Key, null);
			}
		}

		static void RunCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in mb.m_coroutines.ToArray())
			{
				if (!mb.m_coroutines.Contains(co)) continue;
				if (!Ready(co)) continue;
				StepCoroutine(co);
				if (co.m_done) mb.m_coroutines.Remove(co);
			}
		}

		static bool Ready(Coroutine co)
		{
			if (co.m_inner != null)
			{
				if (!co.m_inner.m_done && Ready(co.m_inner)) StepCoroutine(co.m_inner);
				return co.m_inner.m_done;
			}
			if (co.m_waitFor is float until) return Time.time + 1e-5f >= until;
			return true;
		}

		internal static void StepCoroutine(Coroutine co)
		{
			co.m_inner = null;
			co.m_waitFor = null;
			bool more;
			try { more = co.m_routine.MoveNext(); }
			catch (Exception e) { ReportException(e); more = false; }
			if (!more) { co.m_done = true; return; }
			object y = co.m_routine.Current;
			// Any other yielded value, including WaitForEndOfFrame and WaitForFixedUpdate, resumes
			// the routine in the next frame's coroutine pass. Unity resumes those at the end of
			// the same frame or after the next FixedUpdate.
			if (y is WaitForSeconds w) co.m_waitFor = Time.time + w.m_seconds;
			else if (y is Coroutine c) co.m_inner = c;
			else if (y is IEnumerator nested)
			{
				Coroutine inner = new Coroutine { m_routine = nested };
				StepCoroutine(inner);
				co.m_inner = inner;
			}
		}

		// ---- destroy ----
		internal static void QueueDestroy(Object obj, float t)
		{
			s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void FlushDestroyed()
		{
			foreach (KeyValuePair<Object, float> p in s_destroyQueue.ToArray())
			{
				if (p.Value > Time.time + 1e-5f) continue;
				s_destroyQueue.Remove(p);
				DestroyNow(p.Key);
			}
			s_objects.RemoveAll(go => go.m_destroyed);
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.m_children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_components.ToArray()) DestroyComponent(c, go.m_inScene && go.active);
				if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
				go.transform.m_parent = null;
				go.m_destroyed = true;
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component comp)
			{
				DestroyComponent(comp, comp.gameObject != null && comp.gameObject.m_inScene && comp.gameObject.active);
				if (comp.gameObject != null) comp.gameObject.m_components.Remove(comp);
			}
			else obj.m_destroyed = true;
		}

		static void DestroyComponent(Component c, bool live)
		{
			if (c is MonoBehaviour mb)
			{
				if (live && mb.m_enabled) CallMessage(mb, "OnDisable", null);
				if (mb.m_awoken) CallMessage(mb, "OnDestroy", null);
				mb.m_coroutines.Clear();
				mb.m_invokes.Clear();
			}
			c.m_destroyed = true;
		}

		// ---- scenes ----
		internal static void RequestLevel(string name, bool additive)
		{
			s_pendingLevel = name;
			s_pendingAdditive = additive;
		}

		// Ends the current scene's objects (unless additive) and hands the name to the host.
		public static void LoadScene(string name, bool additive = false)
		{
			if (!additive)
			{
				// Every live root object is destroyed here, with no exception for objects passed
				// to DontDestroyOnLoad, which Unity keeps across a non-additive load.
				foreach (GameObject go in AllObjects())
					if (go.transform.m_parent == null) DestroyNow(go);
				s_objects.RemoveAll(go => go.m_destroyed);
				s_destroyQueue.Clear();
				Application.loadedLevelName = name;
			}
			Application.s_loadedLevels.Add(name);
			if (SceneLoader != null) SceneLoader(name);
		}

		// Clears the whole scene and the clock, for the next test.
		public static void Reset()
		{
			foreach (GameObject go in AllObjects())
				if (go.transform.m_parent == null) DestroyNow(go);
			s_objects.Clear();
			s_destroyQueue.Clear();
			s_pendingLevel = null;
			s_fixedAccumulator = 0f;
			SceneLoader = null;
			Errors.Clear();
			Resources.Requested.Clear();
			Time.time = 0f;
			Time.unscaledTime = 0f;
			Time.deltaTime = FrameSeconds;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			Application.loadedLevelName = "";
			Application.s_loadedLevels.Clear();
			Input.ResetAll();
			GUI.EndFrame();
		}

		// ---- messages by name, as Unity sends them ----
		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo found;
			if (s_methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) { found = m; break; }
				if (found != null) break;
			}
			s_methods[key] = found;
			return found;
		}

		internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			Invoke(mb, m, arg);
			return true;
		}

		internal static object CallForResult(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			return m == null ? null : Invoke(mb, m, arg);
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (arg == null) args[0] = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (pt.IsInstanceOfType(arg)) args[0] = arg;
				else if (pt.IsEnum) args[0] = Enum.ToObject(pt, arg);
				else args[0] = Convert.ChangeType(arg, pt, System.Globalization.CultureInfo.InvariantCulture);
			}
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { ReportException(e.InnerException); return null; }
		}

		internal static void ReportException(Exception e)
		{
			string text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
			Errors.Add(text);
			Debug.Write("Exception", text);
		}

		// ---- serialized fields (what Instantiate copies, what a new component starts with) ----
		internal static void FillEmptyCollections(object c)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
					if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		internal static void CopySerializedFields(object src, object dst, Dictionary<Object, Object> map)
		{
			if (src == null) return;
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f)) continue;
					bool ok;
					object v = CopyValue(f.GetValue(src), f.FieldType, map, out ok);
					if (ok) f.SetValue(dst, v);
				}
		}

		static object CopyValue(object v, Type type, Dictionary<Object, Object> map, out bool ok)
		{
			ok = true;
			if (v == null) return null;
			if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (type.IsValueType || v is string) return v;
			if (v is Array arr)
			{
				Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) { bool e; copy.SetValue(CopyValue(arr.GetValue(i), arr.GetType().GetElementType(), map, out e), i); }
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				Type el = type.GetGenericArguments()[0];
				foreach (object item in (IList)v) { bool e; list.Add(CopyValue(item, el, map, out e)); }
				return list;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
			{
				object copy = Activator.CreateInstance(type);
				CopySerializedFields(v, copy, map);
				return copy;
			}
			ok = false;
			return null;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = EngineLoop.FrameSeconds;
		public static float fixedDeltaTime = EngineLoop.FrameSeconds;
		public static float timeScale = 1f;
		public static int frameCount;
		internal static float unscaledTime;
		/// <summary>
		/// This advances by FrameSeconds per stepped frame whatever timeScale is, so it counts
		/// simulated frames, not Unity's real wall-clock seconds since startup.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
	}
}

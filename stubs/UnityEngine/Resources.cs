// Stand-in for UnityEngine.Resources, TextAsset and AssetBundle. Resources.Load(path) finds, under the
// Resources folder beside the program: "<path>.view", a prefab's view file, built into a prefab; or
// "<path>.txt", a TextAsset. A folder's "_default.view" serves each prefab of that folder that has no view
// of its own (prefabs that differ in art alone). Anything else is missing art: a blank placeholder.
//
// A view file has one line an object, in hierarchy order, the root first:
//   path/of/object [options] : Component | Component(field=value, field=value)
// options: inactive, tag=T, layer=N, pos=x y z, rot=x y z (Euler angles), scale=x y z. A value that starts with '/' names an object
// of the prefab by its path below the root ('/' alone is the root), for fields that hold objects; for an
// array or list, several such paths (or assets' resource paths), or "#n" for n places; "list[i].field=value"
// sets a field of an element of a list of plain serializable objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		string m_text;
		public TextAsset() { m_text = ""; }
		internal TextAsset(string text) { m_text = text; }
		public string text { get { return m_text; } }
		public override string ToString() { return m_text; }
	}

	public class AssetBundle : Object
	{
		public Object Load(string name) { return Resources.Load(name); }
		public Object Load(string name, Type type) { return Resources.Load(name, type); }
	}

	public class ScriptableObject : Object { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		// every path the game asked for, in order, for the host and tests
		public static readonly List<string> Requested = new List<string>();

		public static Object Load(string path) { return Load(path, null); }

		public static Object Load(string path, Type type)
		{
			Requested.Add(path);
			string key = path + "|" + (type == null ? "" : type.Name);
			Object found;
			if (s_cache.TryGetValue(key, out found) && found != null) return found;
			string file = Path.Combine(Root, path);
			string folderView = Path.Combine(Path.GetDirectoryName(file), "_default.view");
			if ((type == null || type == typeof(GameObject) || type == typeof(Object)) && File.Exists(file + ".view"))
				found = BuildPrefab(path, File.ReadAllLines(file + ".view"));
			else if ((type == null || type == typeof(GameObject)) && !File.Exists(file + ".txt") && File.Exists(folderView))
			{
				found = BuildPrefab(path, File.ReadAllLines(folderView));
				found.name = Path.GetFileName(path);
			}
			else if ((type == null || type == typeof(TextAsset) || type == typeof(Object)) && File.Exists(file + ".txt"))
				found = new TextAsset(File.ReadAllText(file + ".txt")) { name = Path.GetFileName(path) };
			else found = Placeholder(path, type);
			s_cache[key] = found;
			return found;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static void UnloadUnusedAssets() { }

		static Object Placeholder(string path, Type type)
		{
			string name = Path.GetFileName(path);
			if (type == null || type == typeof(GameObject) || type == typeof(Object)) return new GameObject(name, false);
			if (type == typeof(TextAsset) || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)) return null;
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		// ---- prefab view files ----
		internal static GameObject BuildPrefab(string path, string[] lines)
		{
			GameObject root = null;
			Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
			List<KeyValuePair<Component, string>> pending = new List<KeyValuePair<Component, string>>();
			foreach (string raw in lines)
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int colon = line.IndexOf(" :");
				string head = colon < 0 ? line : line.Substring(0, colon).Trim();
				string comps = colon < 0 ? "" : line.Substring(colon + 2).Trim();
				string options = "";
				int br = head.IndexOf('[');
				if (br >= 0) { options = head.Substring(br + 1).TrimEnd(']'); head = head.Substring(0, br).Trim(); }
				int slash = head.LastIndexOf('/');
				GameObject go = new GameObject(slash < 0 ? head : head.Substring(slash + 1), false);
				if (root == null) root = go;
				else
				{
					string parentPath = slash < 0 ? "" : head.Substring(0, slash);
					GameObject parent;
					if (!byPath.TryGetValue(parentPath, out parent)) throw new FormatException(path + ": no parent for " + head);
					go.transform.m_parent = parent.transform;
					parent.transform.m_children.Add(go.transform);
				}
				byPath[head] = go;
				foreach (string opt in options.Split(','))
				{
					string o = opt.Trim();
					if (o == "inactive") go.m_active = false;
					else if (o.StartsWith("tag=")) go.tag = o.Substring(4);
					else if (o.StartsWith("layer=")) go.layer = int.Parse(o.Substring(6), CultureInfo.InvariantCulture);
					else if (o.StartsWith("pos=")) go.transform.m_localPosition = (Vector3)Parse(o.Substring(4), typeof(Vector3));
					else if (o.StartsWith("rot=")) go.transform.m_localRotation = Quaternion.Euler((Vector3)Parse(o.Substring(4), typeof(Vector3)));
					else if (o.StartsWith("scale=")) go.transform.m_localScale = (Vector3)Parse(o.Substring(6), typeof(Vector3));
				}
				foreach (string spec in comps.Split('|'))
				{
					string s = spec.Trim();
					if (s.Length == 0) continue;
					int paren = s.IndexOf('(');
					string typeName = paren < 0 ? s : s.Substring(0, paren).Trim();
					Type t = FindType(typeName);
					if (t == null) throw new FormatException(path + ": unknown component " + typeName);
					Component c = t == typeof(Transform) ? go.transform : null;
					if (c == null)
					{
						c = (Component)Activator.CreateInstance(t, true);
						EngineLoop.FillEmptyCollections(c);
						go.Attach(c);
					}
					if (paren >= 0) pending.Add(new KeyValuePair<Component, string>(c, s.Substring(paren + 1, s.Length - paren - 2)));
				}
			}
			string rootPath = null;
			foreach (KeyValuePair<string, GameObject> kv in byPath) if (kv.Value == root) rootPath = kv.Key;
			foreach (KeyValuePair<Component, string> p in pending)
				foreach (string assign in p.Value.Split(','))
				{
					int eq = assign.IndexOf('=');
					if (eq < 0) continue;
					SetMember(p.Key, assign.Substring(0, eq).Trim(), assign.Substring(eq + 1).Trim(), byPath, rootPath);
				}
			return root;
		}

		static void SetMember(object c, string name, string value, Dictionary<string, GameObject> byPath, string rootPath)
		{
			int bracket = name.IndexOf('[');
			if (bracket > 0)
			{
				// "list[i].field": a field of one element of a list or array of plain serializable objects
				int close = name.IndexOf(']');
				IList items = (IList)c.GetType().GetField(name.Substring(0, bracket)).GetValue(c);
				object item = items[int.Parse(name.Substring(bracket + 1, close - bracket - 1), CultureInfo.InvariantCulture)];
				SetMember(item, name.Substring(close + 2), value, byPath, rootPath);
				return;
			}
			MemberInfo[] members = c.GetType().GetMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
			if (members.Length == 0)
			{
				MethodInfo hook = c.GetType().GetMethod("SetFromView", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (hook == null) throw new FormatException("no member " + name + " on " + c.GetType().Name);
				hook.Invoke(c, new object[] { name, value });
				return;
			}
			FieldInfo f = members[0] as FieldInfo;
			PropertyInfo prop = members[0] as PropertyInfo;
			Type type = f != null ? f.FieldType : prop.PropertyType;
			object v;
			Type element = type.IsArray ? type.GetElementType()
				: type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
			if (element != null && value.StartsWith("#"))
			{
				// "#n": n places, as the inspector sizes an array or list: empty, or new plain serializable objects
				Array arr = Array.CreateInstance(element, int.Parse(value.Substring(1), CultureInfo.InvariantCulture));
				for (int i = 0; i < arr.Length && !typeof(Object).IsAssignableFrom(element) && element.IsClass; i++)
				{
					object item = Activator.CreateInstance(element);
					EngineLoop.FillEmptyCollections(item);
					arr.SetValue(item, i);
				}
				v = type.IsArray ? arr : Activator.CreateInstance(type, arr);
				if (f != null) f.SetValue(c, v);
				else prop.SetValue(c, v);
				return;
			}
			if (element != null && typeof(Object).IsAssignableFrom(element))
			{
				// objects of the prefab by path, or assets by resource path, one after another
				string[] paths = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				Array arr = Array.CreateInstance(element, paths.Length);
				for (int i = 0; i < paths.Length; i++)
					arr.SetValue(paths[i].StartsWith("/") ? Reference(paths[i], element, byPath, rootPath) : Resources.Load(paths[i], element), i);
				v = type.IsArray ? arr : Activator.CreateInstance(type, arr);
			}
			else if (value.StartsWith("/") && (typeof(Object).IsAssignableFrom(type)))
				v = Reference(value, type, byPath, rootPath);
			else if (typeof(Object).IsAssignableFrom(type))
			{
				// an asset by resource path, "path:length" for a clip of that length
				string[] p = value.Split(':');
				Object asset = Resources.Load(p[0], type);
				if (p.Length > 1 && asset is AudioClip ac) ac.length = float.Parse(p[1], CultureInfo.InvariantCulture);
				if (p.Length > 1 && asset is AnimationClip an) an.length = float.Parse(p[1], CultureInfo.InvariantCulture);
				v = asset;
			}
			else v = Parse(value, type);
			if (f != null) f.SetValue(c, v);
			else prop.SetValue(c, v);
		}

		static object Reference(string value, Type type, Dictionary<string, GameObject> byPath, string rootPath)
		{
			GameObject target = byPath[value == "/" ? rootPath : rootPath + value];
			return type == typeof(GameObject) ? (object)target : type == typeof(Transform) ? target.transform : target.GetComponent(type);
		}

		internal static object Parse(string value, Type type)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (type == typeof(string)) return value.Replace("\\n", "\n");
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(bool)) return bool.Parse(value);
			if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
			{
				string[] p = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				float[] n = Array.ConvertAll(p, s => float.Parse(s, inv));
				if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
				if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
				return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (string item in value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
					list.Add(Parse(item, type.GetGenericArguments()[0]));
				return list;
			}
			return Convert.ChangeType(value, type, inv);
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (s_types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) break;
			}
			s_types[name] = t;
			return t;
		}
	}
}

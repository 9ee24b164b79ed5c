// Stand-in for Unity's rendering components (Camera, Renderer, MeshRenderer, LineRenderer, MeshFilter,
// Mesh, Material, Texture, ParticleSystem): they keep their settings; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;
		public float depth;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineLoop.AllObjects())
					if (go.active && go.tag == "MainCamera" && go.camera != null) return go.camera;
				return null;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true, receiveShadows = true;
		Material m_material;
		public Material material
		{
			get { if (m_material == null) m_material = new Material(); return m_material; }
			set { m_material = value; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public float startWidth = 1f, endWidth = 1f;
		public Color startColor = Color.white, endColor = Color.white;
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always returns a new Shader with the given name, unlike Unity, which returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source) { m_colors = new Dictionary<string, Color>(source.m_colors); m_textures = new Dictionary<string, Texture>(source.m_textures); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color value) { m_colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return m_colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public Texture GetTexture(string propertyName) { Texture t; return m_textures.TryGetValue(propertyName, out t) ? t : null; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public bool loop = true;
		public void Play() { isPlaying = true; }
		/// <summary>
		/// The argument is ignored; Unity would also play the child systems when it is true.
		/// </summary>
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}
}

// Stand-in for the Unity engine (UnityEngine): cameras, renderers, materials, textures, colliders and ray tests, particles, audio: data holders that draw and play nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Perspective (fieldOfView) or orthographic (orthographicSize) projection onto Screen-sized pixels, looking along the camera's forward.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Imitates rendering, physics and audio types as plain data. Camera projections are
		/// computed from the transform and the Screen size. Ray tests check the BoxColliders found
		/// in the scene. Textures keep a size and a pixel array without decoding images, and
		/// nothing is drawn or heard.
		/// </summary>
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		float? m_aspect;
		public float aspect { get { return m_aspect ?? (pixelHeight > 0 ? pixelWidth / pixelHeight : 1f); } set { m_aspect = value; } }
		public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); } }
		public float pixelWidth => pixelRect.width;
		public float pixelHeight => pixelRect.height;
		public static Camera main => EngineLoop.FindObjects(typeof(Camera), false).Cast<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

		float HalfH(float z) => orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * z;
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Transform t = transform;
			Vector3 l = Quaternion.Inverse(t.rotation) * (w - t.position);
			float hh = HalfH(l.z), hw = hh * aspect;
			if (hh == 0 || hw == 0) return new Vector3(0.5f, 0.5f, l.z);
			return new Vector3((l.x / hw + 1f) / 2f, (l.y / hh + 1f) / 2f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Transform t = transform;
			float hh = HalfH(v.z), hw = hh * aspect;
			Vector3 l = new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
			return t.position + t.rotation * l;
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3(r.width == 0 ? 0 : (s.x - r.x) / r.width, r.height == 0 ? 0 : (s.y - r.y) / r.height, s.z); }
		public Vector3 WorldToScreenPoint(Vector3 w) => ViewportToScreenPoint(WorldToViewportPoint(w));
		public Ray ViewportPointToRay(Vector3 v)
		{
			Transform t = transform;
			if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), t.forward);
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			return new Ray(near, near - t.position);
		}
		public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { if (source != null) { shader = source.shader; foreach (var kv in source.m_props) m_props[kv.Key] = kv.Value; name = source.name; } }
		Material() { }
		public Shader shader { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetColor(string n, Color c) { m_props[n] = c; }
		public Color GetColor(string n) => m_props.TryGetValue(n, out object v) && v is Color c ? c : Color.white;
		public void SetTexture(string n, Texture t) { m_props[n] = t; }
		public Texture GetTexture(string n) => m_props.TryGetValue(n, out object v) ? v as Texture : null;
		public void SetTextureOffset(string n, Vector2 o) { m_props[n + "_Offset"] = o; }
		public Vector2 GetTextureOffset(string n) => m_props.TryGetValue(n + "_Offset", out object v) ? (Vector2)v : Vector2.zero;
	}

	public class Renderer : Component
	{
		Material m_shared;
		Material m_instance;
		public bool enabled { get; set; } = true;
		/// <summary>Like the engine: the first read makes this renderer's own copy of the shared material.</summary>
		public Material material
		{
			get { if (m_instance == null) { m_instance = m_shared != null ? new Material(m_shared) { name = m_shared.name + " (Instance)" } : new Material((Shader)null); m_shared = m_instance; } return m_instance; }
			set { m_shared = value; m_instance = value; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
	}

	public enum TextureFormat { RGBA32 = 4, ARGB32 = 5, DXT5 = 12 }

	public class Texture : Object
	{
		protected int m_width, m_height;
		public virtual int width { get { return m_width; } set { m_width = value; } }
	}

	/// <summary>Holds pixels; LoadImage reads the size of PNG/JPEG data and keeps it; EncodeToPNG writes a real PNG.</summary>
	public class Texture2D : Texture
	{
		Color32[] m_pixels;
		byte[] m_png;
		public TextureFormat format { get; private set; }
		Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		/// <summary>
		/// mipChain is ignored and no mipmaps are made, unlike Unity.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { m_width = Math.Max(1, width); m_height = Math.Max(1, height); this.format = format; m_pixels = Filled(m_width * m_height); }
		static Color32[] Filled(int n) { Color32[] p = new Color32[n]; for (int i = 0; i < n; i++) p[i] = new Color32(255, 255, 255, 255); return p; }
		public bool LoadImage(byte[] data) => LoadImage(data, false);
		/// <summary>
		/// Only the width and height are read from PNG or JPEG headers, and the pixels are set to
		/// white, unlike Unity, which decodes the image into the texture.
		/// </summary>
		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			if (data == null || data.Length < 24) return false;
			int w = 0, h = 0;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') { w = BE(data, 16); h = BE(data, 20); m_png = (byte[])data.Clone(); }
			else if (data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 9 < data.Length;)
				{
					if (data[i] != 0xFF) { i++; continue; }
					byte m = data[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) { h = data[i + 5] << 8 | data[i + 6]; w = data[i + 7] << 8 | data[i + 8]; break; }
					i += 2 + (data[i + 2] << 8 | data[i + 3]);
				}
				m_png = null;
			}
			if (w <= 0 || h <= 0) { m_width = m_height = 8; m_pixels = Filled(64); m_pixels[0] = new Color32(255, 0, 255, 255); return false; }
			m_width = w; m_height = h; m_pixels = Filled(w * h); format = TextureFormat.RGBA32;
			return true;
		}
		static int BE(byte[] d, int o) => d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3];
		public byte[] EncodeToPNG()
		{
			if (m_png != null) return (byte[])m_png.Clone();
			byte[] raw = new byte[m_height * (m_width * 4 + 1)];
			for (int y = 0; y < m_height; y++)
			{
				int o = y * (m_width * 4 + 1); raw[o] = 0;
				for (int x = 0; x < m_width; x++) { Color32 c = m_pixels[(m_height - 1 - y) * m_width + x]; int p = o + 1 + x * 4; raw[p] = c.r; raw[p + 1] = c.g; raw[p + 2] = c.b; raw[p + 3] = c.a; }
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
			byte[] ihdr = new byte[13]; PutBE(ihdr, 0, m_width); PutBE(ihdr, 4, m_height); ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void PutBE(byte[] d, int o, int v) { d[o] = (byte)(v >> 24); d[o + 1] = (byte)(v >> 16); d[o + 2] = (byte)(v >> 8); d[o + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4]; PutBE(len, 0, data.Length); s.Write(len);
			byte[] td = new byte[4 + data.Length]; for (int i = 0; i < 4; i++) td[i] = (byte)type[i]; Array.Copy(data, 0, td, 4, data.Length);
			s.Write(td);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in td) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			byte[] c = new byte[4]; PutBE(c, 0, (int)~crc); s.Write(c);
		}
	}

	public class TextAsset : Object
	{
		readonly string m_text;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_text = text ?? ""; }
		public string text => m_text;
		public override string ToString() => m_text;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		/// <summary>
		/// The base test never hits, so only BoxCollider takes part in Physics.Raycast here, unlike
		/// Unity, which tests every collider shape.
		/// </summary>
		internal virtual bool Intersect(Ray ray, out float distance, out Vector3 point, out Vector3 normal) { distance = 0; point = normal = Vector3.zero; return false; }
	}
	/// <summary>Ray tests use the box (center/size) in the object's local space, so rotation and scale count.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds { get { Transform t = transform; return new Bounds(t.TransformPoint(center), Vector3.Scale(size, t.lossyScale)); } }
		internal override bool Intersect(Ray ray, out float distance, out Vector3 point, out Vector3 normal)
		{
			Transform t = transform;
			Vector3 o = t.InverseTransformPoint(ray.origin), o2 = t.InverseTransformPoint(ray.origin + ray.direction);
			Ray local = new Ray(o, o2 - o);
			Bounds b = new Bounds(center, size);
			distance = 0; point = normal = Vector3.zero;
			if ((o2 - o).sqrMagnitude < 1e-20f || !b.IntersectRay(local, out float ld)) return false;
			Vector3 lp = local.GetPoint(ld);
			point = t.TransformPoint(lp);
			distance = Vector3.Distance(ray.origin, point);
			Vector3 rel = lp - center, e = b.extents; int ax = 0; float best = -1;
			for (int i = 0; i < 3; i++) { float v = e[i] == 0 ? 1 : Math.Abs(rel[i] / e[i]); if (v > best) { best = v; ax = i; } }
			Vector3 n = Vector3.zero; n[ax] = Math.Sign(rel[ax]) == 0 ? 1 : Math.Sign(rel[ax]);
			normal = t.TransformDirection(n).normalized;
			return true;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform => collider != null ? collider.transform : null;
	}
	/// <summary>No rigid-body simulation runs, so collision messages are never sent.</summary>
	public class Collision
	{
		public Collider collider { get; set; }
		public GameObject gameObject => collider != null ? collider.gameObject : null;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		static IEnumerable<RaycastHit> Hits(Ray ray, float maxDistance, int layerMask)
		{
			foreach (Collider c in EngineLoop.FindObjects(typeof(Collider), false).Cast<Collider>())
			{
				if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				if (c.Intersect(ray, out float d, out Vector3 p, out Vector3 n) && d <= maxDistance)
					yield return new RaycastHit { point = p, normal = n, distance = d, collider = c };
			}
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool any = false;
			foreach (RaycastHit h in Hits(ray, maxDistance, layerMask)) if (!any || h.distance < hitInfo.distance) { hitInfo = h; any = true; }
			return any;
		}
	}

	public class ParticleSystem : Component
	{
		bool m_playing;
		double m_started;
		public bool isPaused { get; private set; }
		public void Play() { Play(true); }
		/// <summary>
		/// Play and Stop only set flags and emit no particles, unlike Unity.
		/// </summary>
		public void Play(bool withChildren) { m_playing = true; isPaused = false; m_started = Time.s_time; if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_playing = false; if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false); }
		IEnumerable<ParticleSystem> Children() => gameObject == null ? new ParticleSystem[0] : gameObject.GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this);
	}

	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}
	public class AudioSource : Behaviour
	{
		bool m_playing; double m_started;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying => m_playing && (loop || clip == null || Time.s_unscaled - m_started < clip.length);
		public int PlayCount { get; private set; }
		public void Play() { m_playing = true; m_started = Time.s_unscaled; PlayCount++; }
		/// <summary>
		/// Plays nothing and only raises PlayCount; the clip and volume scale are ignored, unlike
		/// Unity.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayCount++; }
		public void Stop() { m_playing = false; }
	}
}

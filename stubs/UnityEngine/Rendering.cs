// Stand-in for the Unity engine: renderers, materials, textures, camera, lights, particles, animation, quality (state only; real PNG encoding).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }
	public enum RenderingPath { UsePlayerSettings = -1, Forward = 1 }
	public enum AnisotropicFiltering { Disable, Enable }

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue = 2000;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			renderQueue = source.renderQueue;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
		}
		public void SetColor(string propertyName, Color c)
		{
			if (propertyName == "_Color") color = c;
			else colors[propertyName] = c;
		}
		public Color GetColor(string propertyName)
		{
			if (propertyName == "_Color") return color;
			return colors.TryGetValue(propertyName, out Color c) ? c : Color.clear;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] shared = new Material[1];
		bool instanced;

		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

		// Like Unity: the first access to material/materials gives this renderer its own copies.
		void Instance()
		{
			if (instanced) return;
			shared = shared.Select(m => m == null ? new Material() : new Material(m)).ToArray();
			instanced = true;
		}
		public Material material
		{
			get { Instance(); if (shared.Length == 0) shared = new[] { new Material() }; return shared[0]; }
			set { SetFirst(value); instanced = true; }
		}
		public Material[] materials
		{
			get { Instance(); return (Material[])shared.Clone(); }
			set { shared = (Material[])value.Clone(); instanced = true; }
		}
		void SetFirst(Material m)
		{
			Material[] copy = shared.Length > 0 ? (Material[])shared.Clone() : new Material[1];
			copy[0] = m;
			shared = copy;
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		Color[] pixels;
		int w, h;
		public TextureFormat format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			w = Math.Max(1, width);
			h = Math.Max(1, height);
			this.format = format;
			pixels = new Color[w * h];
		}

		// Row 0 is the bottom row, as in Unity. Writes outside the texture are ignored, reads clamp.
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color;
		}
		public Color GetPixel(int x, int y)
		{
			return pixels[Math.Clamp(y, 0, h - 1) * w + Math.Clamp(x, 0, w - 1)];
		}
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = h - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++)
				{
					Color c = pixels[y * w + x];
					raw.WriteByte(ToByte(c.r)); raw.WriteByte(ToByte(c.g)); raw.WriteByte(ToByte(c.b)); raw.WriteByte(ToByte(c.a));
				}
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);

			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			WriteBE(ihdr, 0, (uint)w); WriteBE(ihdr, 4, (uint)h);
			ihdr[8] = 8; ihdr[9] = 6; // 8-bit RGBA
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte ToByte(float v) { return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f); }
		static void WriteBE(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			WriteBE(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head);
			s.Write(data);
			uint crc = Crc(0xFFFFFFFFu, head, 4, 4);
			crc = Crc(crc, data, 0, data.Length) ^ 0xFFFFFFFFu;
			var tail = new byte[4];
			WriteBE(tail, 0, crc);
			s.Write(tail);
		}
		static uint[] crcTable;
		static uint Crc(uint crc, byte[] b, int start, int count)
		{
			if (crcTable == null)
			{
				var t = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					t[n] = c;
				}
				crcTable = t;
			}
			for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}

	public class Sprite : Object { }

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		float[] cullDistances = new float[32];

		public float[] layerCullDistances
		{
			get { return (float[])cullDistances.Clone(); }
			set { var d = new float[32]; Array.Copy(value, d, Math.Min(32, value.Length)); cullDistances = d; }
		}

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects)
				{
					if (!go.activeInHierarchy || !go.CompareTag("MainCamera")) continue;
					foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
		public Color color = Color.white;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 50f;
		public float maxEmission = 50f;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float emissionRate = 10f;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Terrain : Behaviour
	{
		public float basemapDistance = 1000f;
		public float detailObjectDensity = 1f;
		public float detailObjectDistance = 80f;
		public float heightmapPixelError = 5f;
		public float treeBillboardDistance = 50f;
		public float treeCrossFadeLength = 5f;
		public float treeDistance = 5000f;
	}

	public static class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
	}

	public static class RenderSettings
	{
		public static Color fogColor { get; set; } = Color.gray;
		public static float fogDensity { get; set; } = 0.01f;
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clip { get; set; }   // name of the clip last played

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play(string animation) { clip = animation; this[animation].time = 0f; return true; }
		public void CrossFade(string animation) { CrossFade(animation, 0.3f); }
		public void CrossFade(string animation, float fadeLength) { clip = animation; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public string stateName { get; private set; }   // stand-in: the state last played or cross-faded to
		public void Play(string stateName) { this.stateName = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { this.stateName = stateName; }
	}
}

// Stand-in for the engine's rendering side: Renderer, Material, Shader, Camera, Screen, GUI and
// Animation. Nothing is drawn; the state the scripts read and write is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared;
		[NonSerialized] bool own;

		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }

		// The first read gives the renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!own && shared != null)
				{
					shared = new Material(shared);
					shared.name += " (Instance)";
					own = true;
				}
				return shared;
			}
			set { shared = value; own = true; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { name = source.name; color = source.color; shader = source.shader; }

		public Color color { get; set; } = Color.white;
		public Shader shader { get; set; }
	}

	public sealed class Shader : Object
	{
		static Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	// A pinhole camera at its transform's position looking along +z, filling the screen.
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// Focal length in pixels.
		float Focal { get { return Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float f = Focal / d.z;
			return new Vector3(Screen.width * 0.5f + d.x * f, Screen.height * 0.5f + d.y * f, d.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float f = v.z / Focal;
			return transform.position + new Vector3((v.x - 0.5f) * Screen.width * f, (v.y - 0.5f) * Screen.height * f, v.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			float f = Focal;
			return new Ray(transform.position, new Vector3((s.x - Screen.width * 0.5f) / f, (s.y - Screen.height * 0.5f) / f, 1));
		}
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static bool fullScreen { get; set; }

		public static Resolution[] resolutions
		{
			get
			{
				return new Resolution[] {
					new Resolution { width = 800, height = 600 },
					new Resolution { width = 1024, height = 768 },
					new Resolution { width = 1280, height = 720 },
					new Resolution { width = 1920, height = 1080 } };
			}
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			SetSize(width, height);
			fullScreen = fullscreen;
		}

		// Host: the window size.
		public static void SetSize(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class GUI
	{
		// Host: the texts drawn in this frame's OnGUI pass.
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	// Play(clip) plays for a fixed half second of game time and leaves the object where the host
	// says that clip ends (clipEnds, local positions; other clips move nothing).
	public sealed class Animation : Behaviour
	{
		[NonSerialized] float until = -1;

		// Host: the clips' last keyframes.
		public Dictionary<string, Vector3> clipEnds = new Dictionary<string, Vector3>();

		public bool isPlaying { get { return Time.time < until - 1e-5f; } }

		public bool Play(string animation)
		{
			until = Time.time + 0.5f;
			Vector3 end;
			if (clipEnds.TryGetValue(animation, out end)) transform.localPosition = end;
			return true;
		}
	}
}

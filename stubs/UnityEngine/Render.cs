// Stand-in for the Unity engine's camera, touch input, immediate-mode GUI, UI, renderers, particles,
// animator and audio. Plain records: nothing is drawn or played; the GUI records what each OnGUI drew
// and sounds, URLs and animator triggers are printed as lines for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.Objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy)
					{
						Camera c = g.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}

		Rect Pixels => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		internal float HalfWidth => orthographicSize * Pixels.width / Pixels.height;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect px = Pixels;
			Vector3 c = transform.position;
			float u = (p.x - px.x) / px.width * 2f - 1f, v = (p.y - px.y) / px.height * 2f - 1f;
			return new Vector3(c.x + u * HalfWidth, c.y + v * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Rect px = Pixels;
			Vector3 c = transform.position;
			float u = (w.x - c.x) / HalfWidth, v = (w.y - c.y) / orthographicSize;
			return new Vector3(px.x + (u + 1f) / 2f * px.width, px.y + (v + 1f) / 2f * px.height, w.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0.3f)), new Vector3(0, 0, 1));
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Vector3 mouse;
		public static int touchCount => Engine.touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index)
		{
			if (!Engine.touch.HasValue || index != 0) throw new ArgumentException("Index out of bounds.");
			return new Touch { position = Engine.touch.Value, phase = TouchPhase.Began };
		}
		// Follows the last touch.
		public static Vector3 mousePosition { get { if (Engine.touch.HasValue) mouse = Engine.touch.Value; return mouse; } }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), box = new GUIStyle(), button = new GUIStyle();
	}

	// The event OnGUI runs for: the engine calls it once a frame, to repaint.
	public enum EventType { Repaint }
	public class Event { public static Event current = new Event(); public EventType type = EventType.Repaint; }

	public static class GUI
	{
		static GUISkin current;
		// A null skin means the default one.
		public static GUISkin skin { get => current ?? Engine.defaultSkin; set => current = value; }
		public static Color color = Color.white;
		public static int depth;

		static void Add(string kind, string text, Rect r, float alpha) =>
			Engine.Drawn.Add(new GuiItem { kind = kind, text = text, rect = r, alpha = alpha });

		public static void Label(Rect position, string text) => Add("label", text, position, color.a * skin.label.normal.textColor.a);

		// True when this frame's tap, in GUI coordinates (y down), falls in the rect and no button
		// drawn before it this frame took the tap, as a used event reaches no later control.
		public static bool Button(Rect position, string text)
		{
			Add("button", text, position, color.a * skin.button.normal.textColor.a);
			bool hit = Engine.touch.HasValue && position.Contains(new Vector2(Engine.touch.Value.x, Screen.height - Engine.touch.Value.y));
			if (!hit || Engine.touchTaken) return false;
			return Engine.touchTaken = true;
		}

		public static void DrawTexture(Rect position, Texture2D image) => Add("texture", image?.name, position, color.a);
	}

	public class Texture2D : Object { }

	public class Material
	{
		public Color color = Color.white;
		public void SetColor(string propertyName, Color c) { if (propertyName == "_Color") color = c; }
	}

	public class Renderer : Behaviour
	{
		Material mat;
		public Material material { get => mat ??= new Material(); set => mat = value; }

		// Seen when the object is active and its extent touches the main camera's view.
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				if (cam == null || !enabled || !gameObject.activeInHierarchy) return false;
				Vector3 p = transform.position, s = transform.lossyScale, c = cam.transform.position;
				return Math.Abs(p.x - c.x) - Math.Abs(s.x) / 2 <= cam.HalfWidth && Math.Abs(p.y - c.y) - Math.Abs(s.y) / 2 <= cam.orthographicSize;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public float startLifetime = 1f;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		// Stands in for the animation a trigger would play; the host may set it.
		public Action<string> controller;
		public void SetTrigger(string name)
		{
			Engine.Line("anim: " + name);
			controller?.Invoke(name);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Engine.Line("sound: " + clip?.name); }
		public void Stop() { if (isPlaying) Engine.Line("sound: " + clip?.name + " stopped"); isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Line("sound: " + clip?.name);
	}

	public class CanvasRenderer : Component
	{
		public Color color = Color.white;
		public void SetColor(Color c) => color = c;
		public void SetAlpha(float a) => color.a = a;
		public float GetAlpha() => color.a;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		// The fade is not drawn: the canvas renderer takes the target alpha at once.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			CanvasRenderer cr = GetComponent<CanvasRenderer>();
			if (cr != null) cr.SetAlpha(alpha);
		}
	}
}

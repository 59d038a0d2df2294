// Stand-in of the Unity 4 engine: renderers, text, assets, sound, particles, 2D colliders and bodies, the camera.
// No drawing, no sound output and no physics engine: each keeps what the game sets and answers what it asks.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		/// <summary>Size in world units: the picture's pixels / 100.</summary>
		internal Vector2 size;
	}

	public class TextAsset : Object
	{
		internal string content;
		public string text { get { return content; } }
	}

	public class AudioClip : Object
	{
		internal float length;
	}

	/// <summary>A fixed-width font: every glyph is 1 wide.</summary>
	public class Font : Object
	{
		public Font(string name) { this.name = name; }

		public Material material { get { return new Material(name); } }

		public bool GetCharacterInfo(char ch, out CharacterInfo info)
		{
			info = new CharacterInfo();
			info.width = 1f;
			return true;
		}
	}

	public struct CharacterInfo
	{
		public float width;
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		public override Bounds bounds
		{
			get
			{
				Vector2 s = sprite != null ? sprite.size : Vector2.zero;
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x * scale.x), Math.Abs(s.y * scale.y), 0));
			}
		}
	}

	/// <summary>Its bounds follow the object's TextMesh: a glyph is 0.1 wide, a line 0.2 high, times the character size.</summary>
	public class MeshRenderer : Renderer
	{
		public override Bounds bounds
		{
			get
			{
				TextMesh text = GetComponent<TextMesh>();
				if (text == null || string.IsNullOrEmpty(text.text)) return base.bounds;
				string[] lines = text.text.Split('\n');
				int longest = 0;
				foreach (string line in lines) longest = Math.Max(longest, line.TrimEnd('\r').Length);
				Vector3 scale = transform.lossyScale;
				float k = text.characterSize;
				return new Bounds(transform.position, new Vector3(Math.Abs(longest * 0.1f * k * scale.x), Math.Abs(lines.Length * 0.2f * k * scale.y), 0));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Font font;
		public float characterSize = 1f;
		public TextAnchor anchor = TextAnchor.MiddleCenter;
		public Color color = Color.white;
	}

	public class AudioListener : Component
	{
		public static float volume = 1f;
	}

	/// <summary>Plays nothing aloud: it is playing from Play until its clip's length has passed (or Stop), unless it loops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		float startTime;

		public void Play()
		{
			playing = true;
			startTime = Time.unscaledTime;
		}

		public void Stop()
		{
			playing = false;
		}

		public bool isPlaying
		{
			get { return playing && (loop || clip == null || Time.unscaledTime - startTime < clip.length); }
		}
	}

	/// <summary>Shows nothing: alive for its duration from its first question.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 0.5f;
		float birth = -1;

		public bool IsAlive()
		{
			if (birth < 0) birth = Time.time;
			return Time.time - birth < duration;
		}
	}

	public class Collider2D : Behaviour
	{
		public virtual bool OverlapPoint(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 s = transform.lossyScale;
			Vector3 p = transform.position;
			float cx = p.x + center.x * s.x, cy = p.y + center.y * s.y;
			return Math.Abs(point.x - cx) <= Math.Abs(size.x * s.x) / 2 && Math.Abs(point.y - cy) <= Math.Abs(size.y * s.y) / 2;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public Vector2 center;
		public float radius = 0.5f;

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 s = transform.lossyScale;
			Vector3 p = transform.position;
			float dx = point.x - (p.x + center.x * s.x), dy = point.y - (p.y + center.y * s.y);
			float r = radius * Math.Abs(s.x);
			return dx * dx + dy * dy <= r * r;
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 s = transform.lossyScale;
			Vector3 p = transform.position;
			bool inside = false;
			for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
			{
				float xi = p.x + points[i].x * s.x, yi = p.y + points[i].y * s.y;
				float xj = p.x + points[j].x * s.x, yj = p.y + points[j].y * s.y;
				if ((yi > point.y) != (yj > point.y) && point.x < (xj - xi) * (point.y - yi) / (yj - yi) + xi) inside = !inside;
			}
			return inside;
		}
	}

	/// <summary>A line through its points in local coordinates: a body's circle does not cross it.</summary>
	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];

		/// <summary>Puts the circle of a body that moved from there back to touch the line, and takes from the body
		/// the part of its velocity that goes into the line (no bounce).</summary>
		internal void Hold(Rigidbody2D body, CircleCollider2D circle, Vector2 before)
		{
			Vector3 s = transform.lossyScale, p = transform.position, bs = body.transform.lossyScale;
			float r = circle.radius * Math.Abs(bs.x);
			Vector2 offset = new Vector2(circle.center.x * bs.x, circle.center.y * bs.y);
			for (int i = 1; i < points.Length; i++)
			{
				Vector2 a = new Vector2(p.x + points[i - 1].x * s.x, p.y + points[i - 1].y * s.y);
				Vector2 d = new Vector2(p.x + points[i].x * s.x, p.y + points[i].y * s.y) - a;
				float length = d.magnitude;
				if (length == 0) continue;
				Vector2 n = new Vector2(-d.y / length, d.x / length);
				Vector2 from = before + offset - a, c = (Vector2)body.transform.position + offset - a;
				if (from.x * n.x + from.y * n.y < 0) n = n * -1;
				float distance = c.x * n.x + c.y * n.y, along = (c.x * d.x + c.y * d.y) / length;
				if (distance >= r || along < 0 || along > length) continue;
				body.transform.position = body.transform.position + (Vector3)(n * (r - distance));
				float into = body.velocity.x * n.x + body.velocity.y * n.y;
				if (into < 0) body.velocity = body.velocity - n * into;
			}
		}
	}

	public class Collision2D { }

	/// <summary>No physics engine: each fixed step moves a simulated, non-kinematic body by its velocity; a circle
	/// stops at edge colliders.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public bool simulated = true;

		public void AddForce(Vector2 force)
		{
			velocity = velocity + force * Time.fixedDeltaTime;
		}
	}

	public static class Physics2D
	{
		/// <summary>Only kept: the stand-in has no gravity.</summary>
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	/// <summary>An orthographic camera on a fixed screen of 1280 x 720 pixels.</summary>
	public class Camera : Behaviour
	{
		public const float screenWidth = 1280f;
		public const float screenHeight = 720f;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Player.SceneObjects(false))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null) return c;
				}
				return null;
			}
		}

		public float aspect { get { return screenWidth / screenHeight; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / screenWidth - 0.5f) * 2f * orthographicSize * aspect,
				c.y + (p.y / screenHeight - 0.5f) * 2f * orthographicSize, p.z + c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * screenWidth,
				((p.y - c.y) / (2f * orthographicSize) + 0.5f) * screenHeight, p.z - c.z);
		}
	}
}

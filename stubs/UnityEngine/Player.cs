// Stand-in of the Unity player: it loads a layout as the scene, runs the frames (plug-ins' callbacks, Start, FixedUpdate and the
// plain physics step where circles stop at edge colliders, mouse messages, Update, LateUpdate, the end-of-frame
// destruction) and takes the pointer and the back key from the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Action> posted = new List<Action>();
		public static readonly List<Exception> errors = new List<Exception>();
		public static bool quitRequested;

		static float fixedTime;
		static Vector3 nextPointer;
		static bool nextPress, nextRelease, nextMove, nextBack;
		static Collider2D downTarget, hover;

		/// <summary>Loads the layout at this Resources path as the scene and wakes its objects.</summary>
		public static GameObject LoadScene(string path)
		{
			string file = Path.Combine(Resources.root, path + ".layout");
			GameObject root = Layout.Read(File.ReadAllText(file), true);
			return root;
		}

		/// <summary>Destroys the scene and forgets the state of the run, as the end of the program does.</summary>
		public static void Unload()
		{
			foreach (GameObject go in roots.ToArray()) go.DestroyNow();
			roots.Clear();
			destroyQueue.Clear();
			posted.Clear();
			errors.Clear();
			PlayerPrefs.Forget();
			Time.timeScale = 1f;
			Time.time = Time.unscaledTime = Time.deltaTime = fixedTime = 0;
			Physics2D.gravity = new Vector2(0, -9.81f);
			Input.held = Input.pressed = Input.released = Input.moved = Input.backKey = false;
			nextPress = nextRelease = nextMove = nextBack = quitRequested = false;
			downTarget = hover = null;
		}

		public static void Press(float x, float y) { Move(x, y); nextPress = true; }
		public static void Release() { nextRelease = true; }
		public static void Back() { nextBack = true; }

		/// <summary>A native plug-in's callback: Unity hands it to the scripts in a later frame, not during the call.</summary>
		public static void Post(Action callback) { posted.Add(callback); }

		/// <summary>Moves the pointer to a point of the world.</summary>
		public static void Move(float x, float y)
		{
			Camera cam = Camera.main;
			nextPointer = cam != null ? cam.WorldToScreenPoint(new Vector3(x, y, 0)) : new Vector3(x, y, 0);
			nextMove = true;
		}

		/// <summary>Runs frames of the given length for that many seconds.</summary>
		public static void Wait(float seconds, float frame = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f && !quitRequested; t += frame) Step(frame);
		}

		static void Step(float dt)
		{
			Time.unscaledTime += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.pointer = nextPointer;
			Input.pressed = nextPress;
			Input.released = nextRelease && !nextPress;
			Input.moved = nextMove;
			Input.backKey = nextBack;
			if (nextPress) Input.held = true;
			else if (nextRelease) Input.held = false;
			nextRelease = nextRelease && nextPress;
			nextPress = nextMove = nextBack = false;
			Action[] callbacks = posted.ToArray();
			posted.Clear();
			foreach (Action callback in callbacks)
			{
				try
				{
					callback();
				}
				catch (Exception e)
				{
					errors.Add(e);
					Debug.LogError(e);
				}
			}

			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started && Alive(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			float frameDelta = Time.deltaTime;
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Behaviours()) Send(b, "FixedUpdate");
				List<EdgeCollider2D> edges = new List<EdgeCollider2D>();
				foreach (GameObject go in SceneObjects(false)) edges.AddRange(Array.FindAll(go.GetComponents<EdgeCollider2D>(), e => e.enabled));
				foreach (GameObject go in SceneObjects(false))
				{
					Rigidbody2D body = go.rigidbody2D;
					if (body == null || !body.simulated || body.isKinematic) continue;
					Vector2 before = go.transform.position;
					go.transform.position = go.transform.position + (Vector3)(body.velocity * Time.fixedDeltaTime);
					CircleCollider2D circle = go.GetComponent<CircleCollider2D>();
					if (circle != null) foreach (EdgeCollider2D edge in edges) edge.Hold(body, circle, before);
				}
			}
			Time.deltaTime = frameDelta;
			MouseMessages();
			foreach (MonoBehaviour b in Behaviours()) Send(b, "Update");
			foreach (MonoBehaviour b in Behaviours()) Send(b, "LateUpdate");
			EndOfFrame();
		}

		internal static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue) Object.DestroyImmediate(o);
			}
		}

		static bool Alive(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		static void Send(MonoBehaviour b, string message)
		{
			if (message != "Start" && !b.started) return;
			if (!Alive(b)) return;
			try
			{
				b.Call(message);
			}
			catch (Exception e)
			{
				errors.Add(e);
				Debug.LogError(e);
			}
		}

		static void SendToObject(Collider2D target, string message)
		{
			try
			{
				target.gameObject.SendMessage(message);
			}
			catch (Exception e)
			{
				errors.Add(e);
				Debug.LogError(e);
			}
		}

		/// <summary>The messages of the pointer go to the topmost collider under it: the nearest z, then the last drawn.</summary>
		static void MouseMessages()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			Vector2 point = cam.ScreenToWorldPoint(Input.pointer);
			Collider2D hit = null;
			foreach (GameObject go in SceneObjects(false))
			{
				foreach (Collider2D c in go.GetComponents<Collider2D>())
				{
					if (c.enabled && c.OverlapPoint(point) && (hit == null || go.transform.position.z <= hit.transform.position.z + 1e-4f)) hit = c;
				}
			}
			if (hit != hover)
			{
				if (hover) SendToObject(hover, "OnMouseExit");
				if (hit) SendToObject(hit, "OnMouseEnter");
				hover = hit;
			}
			if (Input.pressed)
			{
				downTarget = hit;
				if (hit) SendToObject(hit, "OnMouseDown");
			}
			else if (Input.held && downTarget) SendToObject(downTarget, "OnMouseDrag");
			if (Input.released && downTarget)
			{
				Collider2D target = downTarget;
				downTarget = null;
				SendToObject(target, "OnMouseUp");
				if (hit == target) SendToObject(target, "OnMouseUpAsButton");
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> result = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects(false)) result.AddRange(go.GetComponents<MonoBehaviour>());
			return result;
		}

		/// <summary>The scene's objects, depth first in drawing order.</summary>
		public static List<GameObject> SceneObjects(bool includeInactive)
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) Collect(root, includeInactive, result);
			return result;
		}

		static void Collect(GameObject go, bool includeInactive, List<GameObject> result)
		{
			if (!includeInactive && !go.activeSelf) return;
			result.Add(go);
			foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, result);
		}
	}
}

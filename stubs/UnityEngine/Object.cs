// Stand-in of the Unity 4 engine: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return o is Object && this == (Object)o; }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			if (!IsNull(o)) Player.destroyQueue.Add(o);
		}

		public static void DestroyImmediate(Object o)
		{
			if (IsNull(o)) return;
			if (o is GameObject) ((GameObject)o).DestroyNow();
			else if (o is Component) ((Component)o).DestroyNow();
			else o.destroyed = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			// Only a GameObject can be copied in this stub, while Unity's Instantiate also copies
			// a component (together with its object) and other assets.
			if (go == null) throw new UnityException("Instantiate: only game objects are copied");
			GameObject copy = go.CloneTree();
			copy.name = go.name + "(Clone)";
			copy.PlaceInScene();
			return copy;
		}
	}

	public class GameObject : Object
	{
		readonly Transform trans;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		bool dying;
		internal bool inScene;

		/// <summary>Outside the scene until placed in it.</summary>
		internal GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
		}

		public Transform transform { get { return trans; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			// Only Awake is called on activation here, whereas Unity also sends OnEnable and
			// OnDisable from SetActive.
			if (value && inScene && activeInHierarchy) AwakeTree();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component c = Attach(type);
			if (inScene && activeInHierarchy && c is MonoBehaviour) ((MonoBehaviour)c).CallAwake();
			return c;
		}

		internal Component Attach(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is TextMesh && GetComponent<MeshRenderer>() == null) AddComponent<MeshRenderer>();
			return c;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> result = new List<T>();
			foreach (Component c in components)
			{
				if (c is T) result.Add((T)c);
			}
			return result.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> result = new List<T>();
			CollectComponents(result, includeInactive);
			return result.ToArray();
		}

		void CollectComponents<T>(List<T> result, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy) return;
			result.AddRange(GetComponents<T>());
			foreach (Transform child in trans.children)
			{
				child.gameObject.CollectComponents(result, includeInactive);
			}
		}

		/// <summary>Calls the method of that name on each behaviour of the object, as Unity's messages do.</summary>
		public void SendMessage(string methodName)
		{
			// A method that no behaviour has is skipped silently here, while Unity's SendMessage
			// by default logs an error when there is no receiver.
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null) b.Call(methodName);
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Player.SceneObjects(false))
			{
				// The name is compared whole, so a path with slashes, which Unity's Find follows
				// down the hierarchy, never matches here.
				if (go.name == name) return go;
			}
			return null;
		}

		internal void PlaceInScene()
		{
			foreach (GameObject go in Tree()) go.inScene = true;
			if (trans.parent == null && !Player.roots.Contains(this)) Player.roots.Add(this);
			if (activeInHierarchy) AwakeTree();
		}

		internal void AwakeTree()
		{
			foreach (GameObject go in Tree())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.awoken) b.CallAwake();
				}
			}
		}

		internal List<GameObject> Tree()
		{
			List<GameObject> result = new List<GameObject>();
			result.Add(this);
			for (int i = 0; i < result.Count; i++)
			{
				foreach (Transform child in result[i].trans.children) result.Add(child.gameObject);
			}
			return result;
		}

		internal void DestroyNow()
		{
			if (destroyed || dying) return;
			dying = true;
			foreach (Transform child in trans.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray())
			{
				if (!(c is Transform)) c.DestroyNow();
			}
			trans.destroyed = true;
			destroyed = true;
			if (trans.parent != null) trans.parent.children.Remove(trans);
			Player.roots.Remove(this);
		}

		/// <summary>Copies the tree with its components' field values; references inside the tree point at the copies.</summary>
		internal GameObject CloneTree()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneObjects(map, null);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			return copy;
		}

		GameObject CloneObjects(Dictionary<Object, Object> map, Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			map[this] = copy;
			map[trans] = copy.trans;
			copy.trans.CopyLocal(trans);
			if (parent != null) copy.trans.SetParentLocal(parent);
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.go = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in trans.children) child.gameObject.CloneObjects(map, copy.trans);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			// Stopping at Behaviour leaves enabled true in the copy, whereas Unity copies a
			// disabled behaviour as disabled.
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				// All instance fields are copied here, private and unserialized ones too, while
				// Unity's Instantiate copies only serialized fields.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Object && map.ContainsKey((Object)v)) v = map[(Object)v];
					else if (v is System.Collections.IList && !(v is Array)) v = Activator.CreateInstance(v.GetType(), v);
					else if (v is Array) v = ((Array)v).Clone();
					f.SetValue(to, v);
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public Renderer renderer { get { return go.renderer; } }
		public Collider2D collider2D { get { return go.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		internal virtual void DestroyNow()
		{
			if (destroyed) return;
			destroyed = true;
			go.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Finds a message by name on the class or its bases, private ones too.</summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) break;
			}
			methods[key] = m;
			return m;
		}

		internal bool Call(string name)
		{
			MethodInfo m = FindMethod(GetType(), name);
			if (m == null || destroyed) return false;
			try
			{
				m.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				// An exception thrown by a message reaches the caller here, while Unity catches
				// exceptions from script callbacks, logs them and goes on.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal void CallAwake()
		{
			awoken = true;
			Call("Awake");
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			// as Unity: an exception in OnDestroy is logged and the object is destroyed all the same
			try
			{
				if (awoken) Call("OnDestroy");
			}
			catch (Exception e)
			{
				Player.errors.Add(e);
				Debug.LogError(e);
			}
			base.DestroyNow();
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Vector3 localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;

		internal void CopyLocal(Transform src)
		{
			localPos = src.localPos;
			localScl = src.localScl;
			localRot = src.localRot;
		}

		internal void SetParentLocal(Transform p)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
		}

		/// <summary>Keeps the world position and scale, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 pos = position;
				Vector3 scl = lossyScale;
				// Only world position and scale are restored and the local rotation is kept, so
				// under a rotated parent the world rotation changes, unlike Unity.
				SetParentLocal(value);
				position = pos;
				Vector3 ps = value != null ? value.lossyScale : Vector3.one;
				localScl = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
				if (value == null)
				{
					if (go.inScene && !Player.roots.Contains(go)) Player.roots.Add(go);
				}
				else
				{
					Player.roots.Remove(go);
					if (value.go.inScene && !go.inScene) go.PlaceInScene();
				}
			}
		}

		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		public Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null) return localScl;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null) return localPos;
				Vector3 p = parentTransform.position;
				Vector3 s = parentTransform.lossyScale;
				// The parent's rotation is ignored here, and so is it in worldToLocalMatrix, while
				// Unity also rotates the local offset.
				return new Vector3(p.x + s.x * localPos.x, p.y + s.y * localPos.y, p.z + s.z * localPos.z);
			}
			set
			{
				if (parentTransform == null)
				{
					localPos = value;
					return;
				}
				Vector3 p = parentTransform.position;
				Vector3 s = parentTransform.lossyScale;
				localPos = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get
			{
				if (parentTransform == null) return localRot;
				// Euler angles are added rather than quaternions multiplied, which matches Unity
				// only when both rotations turn about the same single axis.
				Vector3 a = parentTransform.rotation.eulerAngles + localRot.eulerAngles;
				return Quaternion.Euler(a.x, a.y, a.z);
			}
			set
			{
				Vector3 a = value.eulerAngles;
				if (parentTransform != null) a = a - parentTransform.rotation.eulerAngles;
				localRot = Quaternion.Euler(a.x, a.y, a.z);
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void Translate(float x, float y, float z)
		{
			position = position + new Vector3(x, y, z);
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Vector3 s = lossyScale;
				Vector3 p = position;
				Matrix4x4 m = new Matrix4x4();
				m.scale = new Vector3(Div(1, s.x), Div(1, s.y), Div(1, s.z));
				m.translation = new Vector3(-p.x * m.scale.x, -p.y * m.scale.y, -p.z * m.scale.z);
				return m;
			}
		}

		internal override void DestroyNow()
		{
			// Destroying a Transform here destroys its whole GameObject, while Unity refuses to
			// destroy a Transform and logs an error.
			go.DestroyNow();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}

// Stand-in for the Unity engine's objects: GameObject, its components and scripts, the transform
// hierarchy, SendMessage, Instantiate and Destroy. Plain C#, no engine behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>The scripts destroy whole objects only.</summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).destroy();
		}

		/// <summary>
		/// Copies the object with its children and scripts; a field that points into the original
		/// points into the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = source.copy(null, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Value is Component c)
				{
					c.relink(map);
				}
			}
			// The rotation argument is ignored here; Unity's Instantiate would also apply it.
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			this.AddComponent<Transform>();
			Frames.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)this.components[0]; }
		}

		public bool activeSelf
		{
			get { return this.active; }
		}

		public bool activeInHierarchy
		{
			get { return this.active && !this.destroyed && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation
		{
			get { return this.GetComponent<Animation>(); }
		}

		public void SetActive(bool value)
		{
			// Only sets the flag; unlike Unity, no OnEnable or OnDisable is called on the scripts.
			this.active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			this.components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in this.components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>Calls the method, if it has one, on every script of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in this.components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(c, null);
				}
			}
		}

		/// <summary>
		/// Takes effect at once, removing the object and its children from the frame list; Unity's
		/// Destroy waits until the end of the current frame.
		/// </summary>
		internal void destroy()
		{
			this.destroyed = true;
			Frames.objects.Remove(this);
			foreach (Transform child in this.transform.children.ToArray())
			{
				child.gameObject.destroy();
			}
			this.transform.parent = null;
		}

		internal GameObject copy(Transform parent, Dictionary<object, object> map)
		{
			// The copy keeps the original's name, where Unity's Instantiate appends "(Clone)".
			GameObject copy = new GameObject(this.name);
			copy.active = this.active;
			map[this] = copy;
			map[this.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = this.transform.localPosition;
			copy.transform.localScale = this.transform.localScale;
			for (int i = 1; i < this.components.Count; i++)
			{
				Component c = this.components[i].clone();
				c.gameObject = copy;
				copy.components.Add(c);
				map[this.components[i]] = c;
			}
			foreach (Transform child in this.transform.children)
			{
				child.gameObject.copy(copy.transform, map);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public Animation animation
		{
			get { return this.gameObject.GetComponent<Animation>(); }
		}

		public Camera camera
		{
			get { return this.gameObject.GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : class
		{
			return this.gameObject.GetComponent<T>();
		}

		internal virtual Component clone()
		{
			return (Component)this.MemberwiseClone();
		}

		internal void relink(Dictionary<object, object> map)
		{
			for (Type t = this.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(this);
					if (value != null && map.TryGetValue(value, out object copy))
					{
						f.SetValue(this, copy);
					}
				}
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>Runs the routine to its first yield now, then one step a frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine };
			if (routine.MoveNext())
			{
				this.coroutines.Add(c);
			}
			return c;
		}

		internal override Component clone()
		{
			MonoBehaviour c = (MonoBehaviour)base.clone();
			c.started = false;
			c.coroutines = new List<Coroutine>();
			return c;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 rotation;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				Vector3 pos = this.position;
				if (this.parentTransform != null)
				{
					this.parentTransform.children.Remove(this);
				}
				this.parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				this.position = pos;
			}
		}

		public Vector3 position
		{
			// World position only adds the parent's position, ignoring the parent's scale and
			// rotation, both of which Unity applies.
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.localPosition; }
			set { this.localPosition = this.parentTransform == null ? value : value - this.parentTransform.position; }
		}

		public void Rotate(Vector3 eulerAngles)
		{
			this.rotation = this.rotation + eulerAngles;
		}
	}
}

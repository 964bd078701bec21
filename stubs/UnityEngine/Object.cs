// Stand-in for the Unity engine (its 4.x API), written from how src/ calls it: objects, components,
// their hierarchy and copies. Nothing is drawn; Player.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;
		
		/// <summary>
		/// Copies the object with its children and their components; a copied field that points at
		/// a part of the original points at the same part of the copy. The copy has no parent.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			root.Copy(null, copies).name = root.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, copies);
			}
			return copies[original];
		}
		
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			go.m_destroyed = true;
			Player.m_scene.Remove(go);
			foreach (Transform child in go.transform.m_children)
				Destroy(child.gameObject);
		}
		
		/// <summary>
		/// The components of type T on the scene's active objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Player.m_scene)
			{
				if (go.activeInHierarchy)
					found.AddRange(go.m_components.FindAll(c => c is T).ConvertAll(c => (T)c));
			}
			return found.ToArray();
		}
		
		private static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
		{
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(Player.k_any | BindingFlags.DeclaredOnly))
				{
					if (field.IsDefined(typeof(NonSerializedAttribute)))
						continue;
					object value = field.GetValue(from);
					if (value is Object && copies.ContainsKey((Object)value))
						value = copies[(Object)value];
					else if (value is Material)
						value = new Material((Material)value);
					field.SetValue(to, value);
				}
			}
		}
	}
	
	public class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_destroyed = false;
		private bool m_active = true;
		
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.m_scene.Add(this);
		}
		
		public Transform transform { get; private set; }
		
		public bool activeSelf
		{
			get{return m_active;}
		}
		
		internal bool activeInHierarchy
		{
			get{return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);}
		}
		
		public void SetActive(bool value)
		{
			m_active = value;
		}
		
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}
		
		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.m_gameObject = this;
			m_components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() where T : Component
		{
			return (T)m_components.Find(c => c is T);
		}
		
		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copy.m_active = m_active;
			copy.transform.parent = parent;
			copies[this] = copy;
			foreach (Component component in m_components)
				copies[component] = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
			foreach (Transform child in transform.m_children)
				child.gameObject.Copy(copy.transform, copies);
			return copy;
		}
	}
	
	public class Component : Object
	{
		internal GameObject m_gameObject = null;
		
		public GameObject gameObject
		{
			get{return m_gameObject;}
		}
		
		public Transform transform
		{
			get{return m_gameObject.transform;}
		}
		
		public Collider2D collider2D
		{
			get{return m_gameObject.GetComponent<Collider2D>();}
		}
		
		public Renderer renderer
		{
			get{return m_gameObject.GetComponent<Renderer>();}
		}
		
		public AudioSource audio
		{
			get{return m_gameObject.GetComponent<AudioSource>();}
		}
	}
	
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		[NonSerialized]
		private Transform m_parent = null;
		[NonSerialized]
		internal List<Transform> m_children = new List<Transform>();
		
		public Transform parent
		{
			get{return m_parent;}
			set
			{
				if (m_parent != null)
					m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null)
					value.m_children.Add(this);
			}
		}
		
		/// <summary>
		/// Turns by the given degrees about the object's own z, x and y axes, in that order.
		/// </summary>
		public void Rotate(float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler(x, y, z);
		}
	}
	
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized]
		internal bool m_started = false;
		
		/// <summary>
		/// Runs the script's IEnumerator method of that name to its first yield at once.
		/// </summary>
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, Player.k_any);
			Coroutine routine = new Coroutine(this, methodName, (IEnumerator)method.Invoke(this, null));
			Player.m_coroutines.Add(routine);
			routine.Step();
			return routine;
		}
		
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine routine in Player.m_coroutines.FindAll(c => c.m_owner == this && c.m_name == methodName))
				routine.End();
		}
	}
}

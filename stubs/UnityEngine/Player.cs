// Stand-in for the Unity engine (its 4.x API): the player loop that the engine runs between frames,
// the clock, coroutines and level loading. The start drives it: it calls Frame for each frame and
// names the object under the mouse pointer.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal const BindingFlags k_any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> m_scene = new List<GameObject>();
		internal static List<Coroutine> m_coroutines = new List<Coroutine>();
		internal static int m_frame = 0;
		private static GameObject m_over = null;
		private static GameObject m_down = null;
		
		/// <summary>
		/// The object under the mouse pointer, or null.
		/// </summary>
		public static GameObject pointer = null;
		
		/// <summary>
		/// One frame: Start for scripts whose object is active for the first time, the mouse-over
		/// messages, Update, then the coroutines that are due.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			m_frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in m_scene)
				scripts.AddRange(go.m_components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c));
			foreach (MonoBehaviour script in scripts)
			{
				if (!script.m_started && Live(script))
				{
					script.m_started = true;
					Send(script, "Start");
				}
			}
			GameObject over = Hit(pointer);
			if (m_over != over)
				Send(Hit(m_over), "OnMouseExit");
			m_over = over;
			Send(over, "OnMouseOver");
			foreach (MonoBehaviour script in scripts)
			{
				if (script.m_started && Live(script))
					Send(script, "Update");
			}
			foreach (Coroutine routine in m_coroutines.ToArray())
			{
				if (routine.due)
					routine.Step();
			}
		}
		
		/// <summary>
		/// The mouse button goes down over the pointer's object.
		/// </summary>
		public static void Press()
		{
			m_down = Hit(pointer);
			Send(m_down, "OnMouseDown");
		}
		
		/// <summary>
		/// The mouse button comes up; the object that got OnMouseDown gets OnMouseUp.
		/// </summary>
		public static void Release()
		{
			Send(Hit(m_down), "OnMouseUp");
			m_down = null;
		}
		
		private static bool Live(MonoBehaviour script)
		{
			return script.enabled && !script.gameObject.m_destroyed && script.gameObject.activeInHierarchy;
		}
		
		/// <summary>
		/// The object if the mouse can reach it: in the scene, active, with an enabled Collider2D.
		/// </summary>
		private static GameObject Hit(GameObject go)
		{
			if (go == null || go.m_destroyed || !go.activeInHierarchy)
				return null;
			Collider2D collider = go.GetComponent<Collider2D>();
			return collider != null && collider.enabled ? go : null;
		}
		
		private static void Send(GameObject go, string message)
		{
			if (go == null)
				return;
			foreach (Component component in go.m_components.ToArray())
			{
				if (component is MonoBehaviour)
					Send((MonoBehaviour)component, message);
			}
		}
		
		private static void Send(MonoBehaviour script, string message)
		{
			MethodInfo method = script.GetType().GetMethod(message, k_any);
			if (method != null)
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
	
	public sealed class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal string m_name;
		private IEnumerator m_routine;
		private float m_due = 0;
		private int m_frame = 0;
		
		internal Coroutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			m_owner = owner;
			m_name = name;
			m_routine = routine;
		}
		
		internal bool due
		{
			get{return Player.m_coroutines.Contains(this) && Player.m_frame > m_frame && Time.time >= m_due;}
		}
		
		/// <summary>
		/// Runs to the next yield: WaitForSeconds is due after that much frame time, anything else on
		/// the next frame. A destroyed object's coroutine ends.
		/// </summary>
		internal void Step()
		{
			if (m_owner.gameObject.m_destroyed || !m_routine.MoveNext())
			{
				End();
				return;
			}
			WaitForSeconds wait = m_routine.Current as WaitForSeconds;
			m_due = wait == null ? Time.time : Time.time + wait.m_seconds;
			m_frame = Player.m_frame;
		}
		
		internal void End()
		{
			Player.m_coroutines.Remove(this);
		}
	}
	
	public sealed class WaitForSeconds
	{
		internal float m_seconds;
		
		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}
	
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}
	
	public static class Application
	{
		private static string m_level = string.Empty;
		
		public static string loadedLevelName
		{
			get{return m_level;}
		}
		
		/// <summary>
		/// Ends the current scene: its objects are destroyed. Scenes are not written, so nothing
		/// more is loaded.
		/// </summary>
		public static void LoadLevel(string name)
		{
			m_level = name;
			foreach (GameObject go in Player.m_scene.ToArray())
				Object.Destroy(go);
		}
	}
}

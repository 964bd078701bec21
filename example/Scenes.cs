// Part of the stand-in engine's start: builds the scenes that the engine would load from the game's
// scene files, which are not written. The example and the tests play them.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a scene as the engine loads it: objects with their scripts, the scripts' public fields
/// set as a scene sets them, and the prefabs under an inactive holder, out of play.
/// </summary>
public static class Scenes
{
	public const float k_frame = 0.1f;
	
	public static void Play(int frames)
	{
		for (int i = 0; i < frames; i++)
			Player.Frame(k_frame);
	}
	
	/// <summary>
	/// The pointer moves onto go for one frame.
	/// </summary>
	public static void Hover(GameObject go)
	{
		Player.pointer = go;
		Play(1);
	}
	
	public static void Click()
	{
		Player.Press();
		Player.Release();
	}
	
	/// <summary>
	/// Plays the picture's first frame, which makes the dots, and presses the first dot.
	/// </summary>
	public static Ball[] PressFirstDot()
	{
		Play(1);
		Ball[] balls = UnityEngine.Object.FindObjectsOfType<Ball>();
		Player.pointer = balls[0].gameObject;
		Player.Press();
		return balls;
	}
	
	/// <summary>
	/// One button of the named script with its m_type set to type; null if either is unknown.
	/// </summary>
	public static MonoBehaviour Button(string script, string type)
	{
		Type kind = typeof(Ball).Assembly.GetType(script);
		FieldInfo typeField = kind == null ? null : kind.GetField("m_type");
		if (typeField == null || Array.IndexOf(Enum.GetNames(typeField.FieldType), type) < 0)
			return null;
		Application.LoadLevel("button");
		GameObject go = new GameObject(script);
		MonoBehaviour button = (MonoBehaviour)go.AddComponent(kind);
		typeField.SetValue(button, Enum.Parse(typeField.FieldType, type));
		foreach (FieldInfo field in kind.GetFields())
		{
			if (field.FieldType == typeof(GameObject))
				field.SetValue(button, Child(go, field.Name, false));
		}
		go.AddComponent<Collider2D>();
		AddSound(go);
		return button;
	}
	
	/// <summary>
	/// A picture scene whose dots stand at the given points.
	/// </summary>
	public static Dots Dots(Vector3[] points)
	{
		Application.LoadLevel("dots");
		GameObject prefabs = new GameObject("prefabs");
		prefabs.SetActive(false);
		LineDraw lines = new GameObject("lines").AddComponent<LineDraw>();
		lines.m_line = Child(prefabs, "line", true);
		lines.m_line.AddComponent<LineRenderer>();
		
		Dots dots = new GameObject("dots").AddComponent<Dots>();
		AddSound(dots.gameObject);
		dots.m_dots = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			dots.m_dots[i] = new GameObject("dot" + i).transform;
			dots.m_dots[i].position = points[i];
		}
		
		Ball ball = Child(prefabs, "ball", true).AddComponent<Ball>();
		ball.m_small = Child(ball.gameObject, "small", false);
		ball.m_big = Child(ball.gameObject, "big", false);
		ball.gameObject.AddComponent<Collider2D>();
		AddSound(ball.gameObject);
		dots.m_ball = ball.gameObject;
		
		dots.m_complete = new GameObject("picture");
		dots.m_complete.SetActive(false);
		dots.m_complete.AddComponent<Animal>();
		dots.m_complete.AddComponent<Renderer>();
		dots.m_complete.AddComponent<Collider2D>();
		dots.m_completeParticle = Child(prefabs, "particle", true);
		return dots;
	}
	
	private static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}
	
	/// <summary>
	/// An AudioSource whose clip is a blank placeholder of half a second.
	/// </summary>
	private static void AddSound(GameObject go)
	{
		go.AddComponent<AudioSource>().clip = AudioClip.Create("click", 22050, 1, 44100, false);
	}
}

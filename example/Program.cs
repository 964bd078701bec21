// The stand-in engine's start: builds a menu button or a dot picture with Scenes and plays it with
// frames and mouse input, printing what comes back.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// With the invariant culture, float.TryParse reads "1.5,2" as 1.5 and 2, and
		// ToString("F1") prints a dot whatever the machine's locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length == 3 && args[0] == "button")
			return PlayButton(args[1], args[2]);
		// Needs args.Length > 2, so there are at least two points, and balls[1] below always
		// exists.
		if (args.Length > 2 && args[0] == "dots")
			return PlayDots(args);
		return Usage();
	}
	
	private static int Usage()
	{
		Console.Error.WriteLine("usage: example button <Script> <TYPE> | example dots x,y x,y ...");
		// Exit code 2 is also returned for an unknown script or type name, or for a point that
		// fails to parse.
		return 2;
	}
	
	private static int PlayButton(string script, string type)
	{
		MonoBehaviour button = Scenes.Button(script, type);
		if (button == null)
			return Usage();
		Scenes.Play(1);
		// Scenes.Button set every public GameObject field to an inactive child, so any field
		// active here was switched on during the Start frame.
		foreach (FieldInfo field in button.GetType().GetFields())
		{
			if (field.FieldType == typeof(GameObject) && ((GameObject)field.GetValue(button)).activeSelf)
				Console.WriteLine("active after Start: " + field.Name);
		}
		// Setting the pointer sends nothing by itself; each of the five frames then sends
		// OnMouseOver.
		Player.pointer = button.gameObject;
		Scenes.Play(5);
		Console.WriteLine("tilt after 5 frames of hovering: " + Tilt(button) + " degrees");
		// This frame sends OnMouseExit to the object that was last under the pointer.
		Scenes.Hover(null);
		Console.WriteLine("tilt after the pointer leaves: " + Tilt(button) + " degrees");
		
		// Hover(null) cleared the pointer, and Press only reaches Hit(pointer).
		Player.pointer = button.gameObject;
		// Every clip from AddSound lasts 22050 / 44100 = 0.5 s, so a sound started at time t plays
		// while Time.time < t + 0.5.
		float clicked = Time.time;
		Scenes.Click();
		Scenes.Play(1);
		Scenes.Click();
		Console.WriteLine("second click while the sound plays: " + button.audio.isPlaying);
		// Each frame adds 0.1 s to Time.time.
		while (button.audio.isPlaying)
			Scenes.Play(1);
		Console.WriteLine("level loaded " + (Time.time - clicked).ToString("F1") + " s after the first click: " + Application.loadedLevelName);
		return 0;
	}
	
	private static int PlayDots(string[] args)
	{
		Vector3[] points = new Vector3[args.Length - 1];
		for (int i = 0; i < points.Length; i++)
		{
			string[] xy = args[i + 1].Split(',');
			// The out arguments write straight into the array element's fields, so "2,3" becomes
			// (2, 3, 0); z stays 0.
			if (xy.Length != 2 || !float.TryParse(xy[0], out points[i].x) || !float.TryParse(xy[1], out points[i].y))
				return Usage();
		}
		Dots dots = Scenes.Dots(points);
		Ball[] balls = Scenes.PressFirstDot();
		// Only with three or more dots is there a dot out of turn to try.
		if (balls.Length > 2)
		{
			Scenes.Hover(balls[2].gameObject);
			Console.WriteLine("dot 3 hovered out of turn: lines " + Lines().Length);
		}
		Player.Release();
		Console.WriteLine("released: dot 2 shown " + balls[1].m_big.activeSelf);
		Scenes.Hover(balls[1].gameObject);
		Console.WriteLine("dot 2 hovered: lines " + Lines().Length);
		Player.pointer = balls[0].gameObject;
		Player.Press();
		Console.WriteLine("dot 1 pressed again: dot 2 shown " + balls[1].m_big.activeSelf);
		for (int i = 1; i < balls.Length - 1; i++)
		{
			Scenes.Hover(balls[i].gameObject);
			// FindObjectsOfType lists objects in the order they were added to the scene, so line i
			// - 1 is the one drawn to dot i + 1.
			LineRenderer line = Lines()[i - 1];
			Console.WriteLine("dot " + (i + 1) + " reached: line " + line.GetPosition(0) + " to " + line.GetPosition(1));
		}
		Scenes.Hover(balls[balls.Length - 1].gameObject);
		Player.Release();
		// Instantiate names a copy after its original plus "(Clone)".
		bool particle = Array.Exists(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "particle(Clone)");
		Console.WriteLine("last dot reached: dots " + UnityEngine.Object.FindObjectsOfType<Ball>().Length + ", lines " + Lines().Length
			+ ", picture shown " + dots.m_complete.activeSelf + ", particle made " + particle);
		
		// Scenes.Dots gave the picture a Collider2D, so once it is active Hit can reach it.
		Scenes.Hover(dots.m_complete);
		Scenes.Click();
		Console.WriteLine("picture clicked during its fade: level " + Application.loadedLevelName);
		// Ten frames of 0.1 s make one second.
		Scenes.Play(10);
		Console.WriteLine("alpha after one second: " + dots.m_complete.GetComponent<Renderer>().material.color.a.ToString("F2"));
		Scenes.Click();
		Console.WriteLine("picture clicked: level " + Application.loadedLevelName);
		return 0;
	}
	
	/// <summary>
	/// Zero degrees when the rotation is back at identity.
	/// </summary>
	private static string Tilt(MonoBehaviour button)
	{
		return Quaternion.Angle(Quaternion.identity, button.transform.rotation).ToString("F1");
	}
	
	private static LineRenderer[] Lines()
	{
		// Only active objects are returned, so the line prefab under the inactive holder is never
		// counted.
		return UnityEngine.Object.FindObjectsOfType<LineRenderer>();
	}
}

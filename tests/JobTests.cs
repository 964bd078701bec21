/*
 * Drives the game's scripts through Scenes scenes, with 0.1 s frames and pointer presses, and
 * asserts on active flags, rotation, drawn lines, fade alpha and the loaded level name. Each scene
 * starts with Application.LoadLevel, which destroys the objects of earlier scenes. Time.time and
 * the pointer are static, so they carry over from one test to the next.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, on the example's scenes played with frames and mouse input.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Each row gives the script, the name of its m_type value, and the level expected after the
	/// click sound.
	/// </summary>
	[Theory]
	[InlineData("MenuButton", "PET", "menuPet")]
	[InlineData("MenuButtonPet", "SAVANNA", "dog")]
	[InlineData("MenuButtonPet2", "FOREST", "Hamster2")]
	[InlineData("MenuButtonSavanna", "FARM", "Lion2")]
	[InlineData("MenuButtonSavanna2", "ARCTIC", "Ostrich2")]
	[InlineData("MenuButtonForest", "PET", "coyote")]
	[InlineData("MenuButtonForest2", "SAVANNA", "Eagle2")]
	[InlineData("MenuButtonFarm", "FOREST", "Chicken2")]
	[InlineData("MenuButtonFarm2", "FARM", "Horse2")]
	[InlineData("MenuButtonArctic", "ARCTIC", "Pinguin1")]
	[InlineData("MenuButtonArctic2", "PET", "Pinguin2")]
	[InlineData("Menu", "SAVANNA", "menuSavanna")]
	[InlineData("Instructions", "FOREST", "menuForest")]
	public void ButtonShowsItsTypeAndLoadsItsLevelAfterTheClickSound(string script, string type, string level)
	{
		MonoBehaviour button = Scenes.Button(script, type);
		Scenes.Play(1);
		// "SAVANNA" becomes "Savanna", so the fields read are m_imgSavanna and m_textSavanna.
		string name = type.Substring(0, 1) + type.Substring(1).ToLower();
		// Both fields start inactive, so only Start can have made them active.
		Assert.True(Field(button, "m_img" + name).activeSelf);
		Assert.True(Field(button, "m_text" + name).activeSelf);
		
		Player.pointer = button.gameObject;
		Scenes.Click();
		Scenes.Play(1);
		// The second click comes one frame later, while the first click's 0.5 s sound is still
		// playing.
		Scenes.Click();
		Assert.True(button.audio.isPlaying);
		while (button.audio.isPlaying)
		{
			// The level must not change before the sound has ended.
			Assert.Equal("button", Application.loadedLevelName);
			Scenes.Play(1);
		}
		Assert.Equal(level, Application.loadedLevelName);
	}
	
	[Fact]
	public void HoverTiltsByOneShakeAndLeavingPutsTheButtonBack()
	{
		MonoBehaviour button = Scenes.Button("MenuButtonFarm", "FARM");
		Player.pointer = button.gameObject;
		Scenes.Play(5);
		// Expects 5 frames × 20 × 0.1 s = 10 degrees, to two decimal places.
		Assert.Equal(5 * 20f * Scenes.k_frame, Quaternion.Angle(Quaternion.identity, button.transform.rotation), 2);
		Scenes.Hover(null);
		// The struct's default Equals compares field by field, so only an exact identity passes.
		Assert.Equal(Quaternion.identity, button.transform.rotation);
	}
	
	[Fact]
	public void DotsDraggedInTurnDrawLinesThenShowThePicture()
	{
		// The four corners of a rectangle give three lines before the last dot.
		Vector3[] points = {new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(2, 3, 0), new Vector3(0, 3, 0)};
		Dots dots = Scenes.Dots(points);
		Ball[] balls = Scenes.PressFirstDot();
		for (int i = 1; i < balls.Length - 1; i++)
		{
			Scenes.Hover(balls[i].gameObject);
			LineRenderer[] lines = UnityEngine.Object.FindObjectsOfType<LineRenderer>();
			Assert.Equal(i, lines.Length);
			// The test expects both ends of the line to lie at z 0.1.
			Assert.Equal(new Vector3(points[i - 1].x, points[i - 1].y, 0.1f), lines[i - 1].GetPosition(0));
			Assert.Equal(new Vector3(points[i].x, points[i].y, 0.1f), lines[i - 1].GetPosition(1));
		}
		Scenes.Hover(balls[balls.Length - 1].gameObject);
		// FindObjectsOfType skips destroyed and inactive objects, so either counts as gone.
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<Ball>());
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<LineRenderer>());
		Assert.True(dots.m_complete.activeSelf);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "particle(Clone)");
	}
	
	[Fact]
	public void DotsOutOfTurnAfterAReleaseOrAlreadyConnectedDoNothing()
	{
		Dots dots = Scenes.Dots(new Vector3[] {new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0)});
		Ball[] balls = Scenes.PressFirstDot();
		// Dot 3 comes before dot 2, so no line is expected.
		Scenes.Hover(balls[2].gameObject);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<LineRenderer>());
		
		// After the release, hovering the next dot must draw nothing.
		Player.Release();
		Scenes.Hover(balls[1].gameObject);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<LineRenderer>());
		
		Player.pointer = balls[0].gameObject;
		Player.Press();
		Scenes.Hover(balls[1].gameObject);
		Scenes.Hover(balls[2].gameObject);
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<LineRenderer>().Length);
		// Returning to dot 1, which is already connected, must neither finish the picture nor
		// remove any dot.
		Scenes.Hover(balls[0].gameObject);
		Assert.False(dots.m_complete.activeSelf);
		Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<Ball>().Length);
	}
	
	[Fact]
	public void FinishedPictureFadesInThenAClickLoadsTheMenu()
	{
		// With two dots, hovering dot 2 finishes the picture.
		Dots dots = Scenes.Dots(new Vector3[] {new Vector3(0, 0, 0), new Vector3(1, 1, 0)});
		Ball[] balls = Scenes.PressFirstDot();
		Scenes.Hover(balls[1].gameObject);
		Player.Release();
		Scenes.Hover(dots.m_complete);
		Scenes.Click();
		// A click during the fade must not change the level.
		Assert.Equal("dots", Application.loadedLevelName);
		
		Scenes.Play(10);
		// After one second of frames the alpha must be 1, to three decimal places.
		Assert.Equal(1f, dots.m_complete.GetComponent<Renderer>().material.color.a, 3);
		Scenes.Click();
		Assert.Equal("menu", Application.loadedLevelName);
	}
	
	private static GameObject Field(MonoBehaviour script, string name)
	{
		// GetField returns null for an unknown name, so a misspelt field name fails the test with
		// an exception.
		return (GameObject)script.GetType().GetField(name).GetValue(script);
	}
}

/*
 * Turns this object into a menu button. Start reveals the image and text pair chosen by m_type.
 * Hovering starts an endless wobble, and leaving stops it and resets the rotation. The first click
 * stores the scene name for m_type in m_level, then loadLevel plays the attached sound, waits out
 * its clip and loads that scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuButtonForest2 : MonoBehaviour
{
	public enum AnimalType
	{
		PET,
		SAVANNA,
		FOREST,
		FARM,
		ARCTIC
	}
	
	public AnimalType m_type;
	
	public GameObject m_imgPet;
	public GameObject m_imgSavanna;
	public GameObject m_imgForest;
	public GameObject m_imgFarm;
	public GameObject m_imgArctic;
	
	public GameObject m_textPet;
	public GameObject m_textSavanna;
	public GameObject m_textForest;
	public GameObject m_textFarm;
	public GameObject m_textArctic;
	
	
	private bool mouseOver;
	private bool m_buttonClick = false;
	private string m_level = string.Empty;
	
	// Use this for initialization
	void Start () 
	{
		applyType();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Only the pair for m_type is switched on and the others are left untouched, so only that pair
	/// needs references.
	/// </summary>
	void applyType()
	{
		if(m_type == AnimalType.PET)
		{
			m_imgPet.SetActive(true);
			m_textPet.SetActive(true);
		}
		else if(m_type == AnimalType.SAVANNA)
		{
			m_imgSavanna.SetActive(true);
			m_textSavanna.SetActive(true);
		}
		else if(m_type == AnimalType.FOREST)
		{
			m_imgForest.SetActive(true);
			m_textForest.SetActive(true);
		}
		else if(m_type == AnimalType.FARM)
		{
			m_imgFarm.SetActive(true);
			m_textFarm.SetActive(true);
		}
		else if(m_type == AnimalType.ARCTIC)
		{
			m_imgArctic.SetActive(true);
			m_textArctic.SetActive(true);
		}
	}
	
	public void OnMouseOver()
	{
		// OnMouseOver repeats each frame during a hover, and the flag keeps the shake coroutine
		// from being started again.
		if(mouseOver != true)
		{
			mouseOver = true;
			StartCoroutine("shake");
		}
	}
	
	public void OnMouseExit()
	{
		mouseOver = false;
		
		StopCoroutine("shake");
		// Setting the identity rotation undoes any partial swing left when the coroutine stopped.
		transform.rotation = Quaternion.identity;
	}
	
	public void OnMouseDown()
	{
		
		// The latch stays set for this object's lifetime, so only one load is ever started.
		if(m_buttonClick == true) return;
		
		m_buttonClick = true;
		
		if(m_type == AnimalType.PET)
		{
			m_level ="Fox1";
		}
		else if(m_type == AnimalType.SAVANNA)
		{
			m_level ="Eagle2";
		}
		else if(m_type == AnimalType.FOREST)
		{
			m_level ="Bear1";
		}
		else if(m_type == AnimalType.FARM)
		{
			m_level ="Fox2";
		}
		else if(m_type == AnimalType.ARCTIC)
		{
			m_level ="Bear2";
		}
		
		StartCoroutine("loadLevel");
	}
	
	IEnumerator loadLevel()
	{
		audio.Play();
		// This waits for the clip's length, then loads m_level by name.
		yield return new WaitForSeconds(audio.clip.length);
		Application.LoadLevel(m_level);
		yield return null;
	}
	
	IEnumerator shake()
	{
		float speed = 20f;
        int count = 20;
        float wait = 0.01f;
		
        while (true)
        {
            for (int i = 0; i < count; i++)
            {
                // A step turns by speed*deltaTime degrees, and at least one frame passes per step,
                // so each swing's width grows as the frame rate drops. At 30 fps it is about
                // 13.3°.
                transform.Rotate(0, 0, 1 * speed * Time.deltaTime);
                yield return new WaitForSeconds(wait);
            }
            for (int i = 0; i < count; i++)
            {
                transform.Rotate(0, 0, -1 * speed * Time.deltaTime);
                yield return new WaitForSeconds(wait);
            }
        }
	}
}

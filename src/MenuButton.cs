/*
 * A clickable button set up by m_type. At Start the image and text for that type are shown,
 * hovering rocks it, and a click plays its audio clip and then loads the scene mapped to the type.
 * Flags prevent shake and loadLevel from starting twice.
 */
using UnityEngine;
using System.Collections;

public class MenuButton : MonoBehaviour {

	public enum AnimalType
	{
		PET,
		SAVANNA,
		FOREST,	
		FARM,
		ARCTIC
	}
	
	public AnimalType m_type;
	public GameObject m_imgPet = null;
	public GameObject m_imgSavanna = null;
	public GameObject m_imgForest = null;
	public GameObject m_imgFarm = null;
	public GameObject m_imgArctic = null;
	
	public GameObject m_textPet = null;
	public GameObject m_textSavanna = null;
	public GameObject m_textForest = null;
	public GameObject m_textFarm = null;
	public GameObject m_textArctic = null;
	
	private bool mouseOver = false;
	private bool m_buttonClick  = false;
	private string m_level = string.Empty;
	
	void Start () 
	{
		applyType();
	}
	
	void Update () 
	{	
	}
	
	private void applyType()
	{
		if (m_type == AnimalType.PET)
		{
			m_imgPet.SetActive(true);
			m_textPet.SetActive(true);
		}
		else if (m_type == AnimalType.SAVANNA)
		{
			m_imgSavanna.SetActive(true);
			m_textSavanna.SetActive(true);
		}
		else if (m_type == AnimalType.FOREST)
		{
			m_imgForest.SetActive(true);
			m_textForest.SetActive(true);
		}
		else if (m_type == AnimalType.FARM)
		{
			m_imgFarm.SetActive(true);
			m_textFarm.SetActive(true);
		}
		else if (m_type == AnimalType.ARCTIC)
		{
			m_imgArctic.SetActive(true);
			m_textArctic.SetActive(true);
		}
	}
	
	public void OnMouseOver()
	{
		if (!mouseOver)
		{
			// OnMouseOver runs each frame the cursor remains over the collider, so the flag starts
			// shake only once per visit.
			mouseOver = true;
			StartCoroutine("shake");
		}
	}
	
	public void OnMouseExit()
	{
		mouseOver = false;
		StopCoroutine("shake");
		// If shake stops halfway through a swing, the tilt remains, so the rotation is cleared.
		transform.rotation = Quaternion.identity;
	}
	
	public void OnMouseDown()
	{
		if (m_buttonClick)
			return;
		// This flag is never cleared, so repeated clicks are ignored while the sound plays.
		m_buttonClick = true;
		if (m_type == AnimalType.PET)
		{
			m_level = "menuPet";
		}
		else if (m_type == AnimalType.SAVANNA)
		{
			m_level = "menuSavanna";
		}
		else if (m_type == AnimalType.FOREST)
		{
			m_level = "menuForest";
		}
		else if (m_type == AnimalType.FARM)
		{
			m_level = "menuFarm";
		}
		else if (m_type == AnimalType.ARCTIC)
		{
			m_level = "menuArctic";
		}
		StartCoroutine("loadLevel");
	}
	
	private IEnumerator loadLevel()
	{
		audio.Play();
		// Waiting for the clip's full length lets the sound finish before the scene is swapped.
		yield return new WaitForSeconds(audio.clip.length);
		Application.LoadLevel(m_level);
		yield return null;
		
	}
	
	private IEnumerator shake()
	{
		float speed = 20f;
		int count = 20;
		float wait = 0.01f;
		while(true)
		{
			for(int i = 0; i < count; i++)
			{
				// Each step turns by speed times frame time, about 20 × 0.017 ≈ 0.33 degrees at 60
				// fps, so 20 steps give roughly 6.7 degrees each way.
				transform.Rotate(0,0,1 * speed * Time.deltaTime);
				yield return new WaitForSeconds(wait);
			}
			for(int i = 0; i < count; i++)
			{
				transform.Rotate(0,0,-1 * speed * Time.deltaTime);
				yield return new WaitForSeconds(wait);
			}
		}
	}
}

/*
 * Fades the object from transparent to opaque in ten steps of 0.1 alpha, one every 0.1 seconds,
 * and only then enables its 2D collider, so clicking it loads the "menu" scene.
 */
using UnityEngine;
using System.Collections;

public class Animal : MonoBehaviour {
	
	void Start () {
		collider2D.enabled = false;
		setAlpha(0);
		StartCoroutine("appear");
	}
	
	void Update () {
	}
	
	public void OnMouseDown()
	{
		Application.LoadLevel("menu");
	}
	
	private void setAlpha(float alpha)
	{
		Color color = renderer.material.color;
		color.a = alpha;
		renderer.material.color = color;
	}
	
	private IEnumerator appear()
	{
		float alpha = 0;
		for(int i = 0; i < 10; i++)
		{
			alpha += 0.1f;
			setAlpha(alpha);
			yield return new WaitForSeconds(0.1f);
		}
		collider2D.enabled = true;
		
	}
}

/*
 * One dot in a chain that Dots links through nextBall and preBall. Pressing a dot enables its
 * successor. Hovering an enabled dot that still has a predecessor marks that predecessor done,
 * draws the segment through LineDraw and enables the next dot. The dot with no successor reports
 * completion to Dots, and releasing the mouse disables the dot after m_now.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
	
	public GameObject m_small = null;
	public GameObject m_big = null;
	private Ball m_next = null;
	private Ball m_pre = null;
	/// <summary>
	/// Static, so every dot shares it: the last dot the stroke reached, whose successor OnMouseUp
	/// disables again.
	/// </summary>
	static Ball m_now = null;
	void Start () {
	}
	
	void Update () {
	}
	
	void OnMouseDown()
	{
		m_now = this;
		showNextPoint();
	}
	
	void OnMouseUp()
	{
		if (m_now != null)
			m_now.cancelDraw();
	}
	
	void OnMouseOver()
	{
		// Only a dot whose predecessor is still linked reacts; completeConnect clears m_pre so each
		// dot connects once.
		if (m_pre != null)
		{
			audio.Play ();
			m_pre.completeConnect();
			showNextPoint();
			LineDraw.it().Draw(m_pre.gameObject.transform.position,this.transform.position);
			m_pre = null;
			m_now = this;
		}
		if (m_next == null)
		{
			completeConnect();
			Dots.it().complete();
		}
	}
	
	public Ball nextBall
	{
		set{m_next = value;}
	}
	
	public Ball preBall
	{
		set{m_pre = value;}
	}
	
	public void init()
	{
		collider2D.enabled = false;
	}
	
	public void showSmall()
	{
		m_small.SetActive(true);
	}
	
	public void hideBig()
	{
		m_big.SetActive(false);
		collider2D.enabled = false;
	}	
	
	private void showNextPoint()
	{
		if (m_next == null)
			return;
		m_next.makeStartPoint();
	}
	
	private void cancelDraw()
	{
		if (m_next == null)
			return;
		m_next.hideStartPoint();
	}
	
	public void makeStartPoint()
	{
		m_big.SetActive(true);
		collider2D.enabled = true;
	}
	
	public void hideStartPoint()
	{
		m_big.SetActive(false);
		collider2D.enabled = false;
	}
	
	public void completeConnect()
	{
		m_pre = null;
		m_next = null;
		collider2D.enabled = false;
		m_small.SetActive(true);
		m_big.SetActive(false);
	}
}

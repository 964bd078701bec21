/*
 * At Start it registers itself for it() and spawns one m_ball copy per m_dots position, linking
 * them in array order and making the first pressable only when there are at least two. complete(),
 * called by the last Ball, plays a sound, removes all lines and balls, shows m_complete and spawns
 * the particle prefab.
 */
using UnityEngine;
using System.Collections;

public class Dots : MonoBehaviour {
	
	public Transform[] m_dots = null;
	public GameObject m_ball = null;
	public GameObject m_completeParticle = null;
	public GameObject m_complete = null;
	private ArrayList m_balls = new ArrayList();
	
	static Dots m_this = null;
	
	public Dots()
	{
	}
	
	public static Dots it()
	{
		return m_this;
	}

	void Start () 
	{
		// it() returns null until this line runs.
		m_this = this;
		make();
	}
	
	void Update () {
		
	}
	
	private void make()
	{
		for (int i = 0; i < m_dots.Length; i++)
		{
			Transform trans = m_dots[i];
			GameObject go = Instantiate(m_ball) as GameObject;
			go.transform.position = trans.position;
			m_balls.Add(go.GetComponent<Ball>());
		}
		
		int size = m_balls.Count;
		
		for (int i = 0; i < size; i++)
		{
			Ball ball = m_balls[i] as Ball;
			ball.init();
			if (i + 1 < size)
			{
				Ball ball1 = m_balls[i + 1] as Ball;
				ball.nextBall = ball1;
				ball1.preBall = ball;
				if (i == 0)
					ball.makeStartPoint();
			}
		}
	}
	
	private void clearBall()
	{
		for (int i = 0; i < m_balls.Count; i++)
		{
			Ball ball = m_balls[i] as Ball;
			Destroy(ball.gameObject);
		}
		m_balls.Clear();
	}
	
	public void complete()
	{
		audio.Play ();
		LineDraw.it().clear();
		clearBall();
		m_complete.SetActive(true);
		Instantiate(m_completeParticle);
	}
}

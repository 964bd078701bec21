using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps every drawn segment so clear can remove them all at once.
/// </summary>
public class LineDraw : MonoBehaviour 
{
	
	public GameObject m_line = null;
	private GameObject m_current = null;
	private LineRenderer m_lineRenderer = null;
	private Vector2 m_lastPos;
	private ArrayList m_list = new ArrayList();
	
	public LineDraw()
	{
	}
	
	static LineDraw m_this = null;
	public static LineDraw it()
	{
		return m_this;
	}
	
	void Start () 
	{
		m_this = this;
	}
	
	void Update () 
	{
		
	}
	
	public void Draw(Vector3 start, Vector3 end)
	{
		// Shifts lines 0.1 along z, so they sit behind dots at the same depth.
		start.z += 0.1f;
		end.z += 0.1f;
		
		GameObject go = Instantiate(m_line) as GameObject;
		m_lineRenderer = go.GetComponent<LineRenderer>();
		m_lineRenderer.SetVertexCount(2);
		m_lineRenderer.SetPosition(0,start);
		m_lineRenderer.SetPosition(1,end);
		
		m_lineRenderer.renderer.castShadows = false;
		m_lineRenderer.renderer.receiveShadows = false;
		
		m_list.Add(go);
	}
	
	public void clear()
	{
		for (int i = 0; i < m_list.Count; i++)
		{
			GameObject go = m_list[i] as GameObject; 
			Destroy(go);
		}
		m_list.Clear();
	}
}

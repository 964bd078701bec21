// Stand-in for the Unity engine (its 4.x API): the components that src/ uses. Nothing is drawn or
// heard; a renderer keeps its material's colour, a line its points, a sound its playing time.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		
		internal Material()
		{
		}
		
		public Material(Material source)
		{
			color = source.color;
		}
	}
	
	public class Renderer : Component
	{
		public Material material = new Material();
		public bool castShadows = true;
		public bool receiveShadows = true;
	}
	
	public class LineRenderer : Renderer
	{
		private Vector3[] m_positions = new Vector3[0];
		
		public void SetVertexCount(int count)
		{
			m_positions = new Vector3[count];
		}
		
		public void SetPosition(int index, Vector3 position)
		{
			m_positions[index] = position;
		}
		
		public Vector3 GetPosition(int index)
		{
			return m_positions[index];
		}
	}
	
	public class Collider2D : Behaviour
	{
	}
	
	public class AudioClip : Object
	{
		public float length { get; private set; }
		
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)lengthSamples / frequency;
			return clip;
		}
	}
	
	public class AudioSource : Behaviour
	{
		public AudioClip clip = null;
		[NonSerialized]
		private float m_end = 0;
		
		public void Play()
		{
			if (clip != null)
				m_end = Time.time + clip.length;
		}
		
		public bool isPlaying
		{
			get{return Time.time < m_end;}
		}
	}
}

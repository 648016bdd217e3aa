// Stand-in for the Unity engine (not Unity): camera, renderers, text and audio. Nothing is drawn or
// heard; each keeps its state for the scripts and the host.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Orthographic only, rotation ignored: orthographicSize is half the screen height in world units,
	/// around the camera's position; a screen point's z is its distance in front of the camera.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject g = Engine.Live().Find(o => o.tag == "MainCamera" && o.camera != null);
				return g == null ? null : g.camera;
			}
		}
		public static Camera mainCamera { get { return main; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z + position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, position.z - c.z);
		}
		/// <summary>From the screen point at the camera, along +z.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
		}
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[0];

		/// <summary>Slot 0 of materials.</summary>
		public Material material
		{
			get { return slots.Length > 0 ? slots[0] : null; }
			set
			{
				if (slots.Length == 0)
				{
					slots = new Material[1];
				}
				slots[0] = value;
			}
		}
		public Material[] materials
		{
			get { return (Material[])slots.Clone(); }
			set { slots = (Material[])value.Clone(); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	/// <summary>Keeps what it is given; the host reads positionCount and GetPosition.</summary>
	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		Color startColor, endColor;
		float startWidth, endWidth;

		public int positionCount { get { return positions.Length; } }
		public Vector3 GetPosition(int index) { return positions[index]; }
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}
		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
		internal float length;

		/// <summary>A clip of lengthSamples / frequency seconds, for the host.</summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)lengthSamples / frequency;
			return clip;
		}
	}

	/// <summary>Plays from Play until the clip's length has passed (for ever when looping).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float playedAt = float.NaN;

		public void Play() { playedAt = Engine.realTime; }
		public bool isPlaying
		{
			get { return clip != null && !float.IsNaN(playedAt) && (loop || Engine.realTime - playedAt < clip.length); }
		}
	}
}

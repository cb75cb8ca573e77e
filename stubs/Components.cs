// Stand-in for the Unity engine's built-in components: camera, box collider, rigidbody, renderer
// and material, audio (no sound device: what plays is logged) and text mesh.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		float halfWidth => orthographicSize * Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 point) => new Ray(ViewportToWorldPoint(new Vector3(point.x / Screen.width, point.y / Screen.height, 0)), new Vector3(0, 0, 1));

		/// <summary>A viewport point (0..1 across the view, z the distance ahead) in the world.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			var p = transform.position;
			return new Vector3(p.x + (point.x * 2 - 1) * halfWidth, p.y + (point.y * 2 - 1) * orthographicSize, p.z + point.z);
		}

		internal bool Sees(Vector3 point) => Mathf.Abs(point.x - transform.position.x) <= halfWidth && Mathf.Abs(point.y - transform.position.y) <= orthographicSize;
	}

	/// <summary>A box at its transform's position plus center.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal (Vector3 low, Vector3 high) Bounds()
		{
			var c = transform.position + center;
			return (c - size / 2, c + size / 2);
		}

		internal bool Overlaps(Collider other)
		{
			var (a, b) = (Bounds(), other.Bounds());
			for (int k = 0; k < 3; k++)
				if (a.low[k] >= b.high[k] || b.low[k] >= a.high[k])
					return false;
			return true;
		}
	}

	/// <summary>Holds a velocity only: no gravity, no motion.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		Material[] slots = { new Material() };

		public Material material { get => slots[0]; set => slots[0] = value; }
		public Material[] materials { get => (Material[])slots.Clone(); set => slots = (Material[])value.Clone(); }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;
		public Vector2 GetTextureOffset(string property) => offsets.GetValueOrDefault(property);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		float level = 1;

		public float volume { get => level; set => level = Mathf.Clamp01(value); }
		public void Play() => Debug.Log(name + " plays music at volume " + level);

		public void PlayOneShot(AudioClip clip, float volumeScale = 1)
		{
			if (clip == null)
				Debug.LogError("PlayOneShot was called with a null AudioClip.");
			else
				Debug.Log(name + " plays " + clip.name + " at " + volumeScale);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture2D : Object
	{
	}
}

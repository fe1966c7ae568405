// The engine's stand-in: camera, text, sound and animation components. There is no renderer and no
// speaker: a sound prints its clip's name, and an animation only takes its clip's length.
using System;

namespace UnityEngine
{
	/// <summary>A plain orthographic view along the camera's forward.</summary>
	public class Camera : Behaviour
	{
		public const float UnitsPerPixel = 0.1f;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Quaternion r = transform.rotation;
			Vector3 origin = transform.position
				+ r * Vector3.right * ((position.x - Screen.width / 2f) * UnitsPerPixel)
				+ r * Vector3.up * ((position.y - Screen.height / 2f) * UnitsPerPixel);
			return new Ray(origin, r * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Quaternion r = transform.rotation;
			Vector3 d = position - transform.position;
			return new Vector3(
				Vector3.Dot(d, r * Vector3.right) / UnitsPerPixel + Screen.width / 2f,
				Vector3.Dot(d, r * Vector3.up) / UnitsPerPixel + Screen.height / 2f,
				Vector3.Dot(d, r * Vector3.forward));
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		double end = double.NegativeInfinity;

		public bool isPlaying { get { return Time.now < end; } }

		public void Play()
		{
			end = Time.now + clip.length;
		}
	}
}

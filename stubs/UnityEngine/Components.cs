// Plain stand-in for Unity's built-in components and assets: colliders, renderers, textures, audio, Animator, Camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Material : Object { public Texture mainTexture; }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialValue;
		public Material material { get { return materialValue ?? (materialValue = new Material { name = "material" }); } set { materialValue = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip lasts one second unless length is set; in Unity, AudioClip.length is
		/// read-only and comes from the loaded audio.
		/// </summary>
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1f;
		double endsAt = -1;

		public void Play()
		{
			if (clip == null) return;
			endsAt = Sim.now + clip.length;
			Sim.Print("sound: " + clip.name);
		}
		public void Stop() { endsAt = -1; }
		/// <summary>
		/// Pause forgets the playback position just as Stop does, whereas Unity keeps the position
		/// so playback can resume.
		/// </summary>
		public void Pause() { endsAt = -1; }
		public bool isPlaying { get { return endsAt >= 0 && (loop || Sim.now < endsAt); } }
	}

	/// <summary>SetBool stores the value; a clip that the host gives for a bool parameter and value plays in game time and sends its events.</summary>
	public class Animator : Behaviour
	{
		class Clip { public string param; public bool value; public float length; public (float time, string method)[] events; }
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly List<Clip> clips = new List<Clip>();

		public void AddClip(string param, bool value, float length, params (float time, string method)[] events)
		{
			clips.Add(new Clip { param = param, value = value, length = length, events = events });
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
			foreach (var clip in clips.Where(c => c.param == name && c.value == value))
			{
				Sim.Busy(clip.length);
				foreach (var e in clip.events)
					Sim.After(e.time, () => { if (this) gameObject.SendMessage(e.method, null, SendMessageOptions.DontRequireReceiver); });
			}
		}
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		/// <summary>
		/// This does nothing here, whereas Unity's Animator.Play switches to the named state.
		/// </summary>
		public void Play(string stateName) { }
	}

	/// <summary>A perspective camera on a 1280 x 720 screen, looking along its own +z.</summary>
	public class Camera : Behaviour
	{
		public const float ScreenWidth = 1280f, ScreenHeight = 720f;
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				return Sim.world.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = (ScreenHeight / 2f) / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3(ScreenWidth / 2f + v.x / v.z * f, ScreenHeight / 2f + v.y / v.z * f, v.z);
		}
	}
}

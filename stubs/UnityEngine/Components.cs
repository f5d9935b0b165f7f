// Stand-in for the Unity engine's built-in components (UnityEngine), with the members that src/ calls:
// a plain 2-D rigidbody, colliders that only say whether they are triggers, a camera viewport, animator
// flags and sound that prints the clip's name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
		public Vector2 velocity;
		Vector2 force;

		public void AddForce(Vector2 force) { this.force += force; }

		/// <summary>Velocity gets the added forces over a mass of 1 and gravity; position moves by velocity.</summary>
		internal void Step(float dt)
		{
			velocity += (force + new Vector2(0f, -9.81f * gravityScale)) * dt;
			force = new Vector2(0f, 0f);
			transform.position += (Vector3)(velocity * dt);
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public readonly GameObject gameObject;
		internal Collision2D(GameObject other) { gameObject = other; }
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools;

		public void SetBool(string name, bool value) { (bools ??= new Dictionary<string, bool>())[name] = value; }
		public bool GetBool(string name) { return bools != null && bools.TryGetValue(name, out var value) && value; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		/// <summary>Prints the clip's name, unless the listener's volume is 0.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			if (AudioListener.volume != 0f)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}

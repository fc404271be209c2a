// Engine stand-in: what the scripts touch of drawing, sound and animation. Nothing is drawn or
// heard: values are kept so that the scripts, the example and the tests can read them back.
// Not the engine itself; see README.md.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Light : Behaviour
	{
		public float intensity;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float length, speed = 1f, time;
		public bool enabled;
		internal float fading = -1f;
	}

	/// <summary>Plays clips by name; a clip plays for its length divided by its speed.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { length = clip.length }; }

		public AnimationState this[string name]
		{
			get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
		}

		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			Stop();
			s.enabled = true;
			s.time = 0f;
			return true;
		}

		/// <summary>Plays the clip; the others go on for fadeLength seconds as they fade out.</summary>
		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
		{
			AnimationState s = this[animation];
			if (s == null) return;
			foreach (AnimationState other in states.Values)
				if (other.enabled && other != s && other.fading < 0f) other.fading = fadeLength;
			s.enabled = true;
			s.fading = -1f;
			s.time = 0f;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values)
			{
				s.enabled = false;
				s.fading = -1f;
			}
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.enabled = false;
				s.fading = -1f;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values)
				if (s.enabled)
				{
					s.time += dt * s.speed;
					if (s.fading >= 0f)
					{
						s.fading -= dt;
						if (s.fading <= 1e-4f) s.fading = 0f;
					}
					if (s.time >= s.length || s.fading == 0f)
					{
						s.enabled = false;
						s.fading = -1f;
					}
				}
		}
	}
}

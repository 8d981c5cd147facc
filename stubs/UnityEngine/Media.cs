// Stand-in for the Unity engine (no renderer): animation, audio and particles keep their state; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A reference that tests false when null.</summary>
	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference r) => (object)r != null;
	}

	/// <summary>A clip: its name and length in seconds.</summary>
	public sealed class AnimationClip : Object
	{
		public float length { get; internal set; }
	}

	/// <summary>The playing state of one clip of an Animation.</summary>
	public sealed class AnimationState : TrackedReference
	{
		public AnimationClip clip { get; internal set; }
		public string name => clip.name;
		public float length => clip.length;
		/// <summary>Seconds into the clip; advanced by Engine.Frame (dt × speed) while playing.</summary>
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		/// <summary>Whether it plays.</summary>
		public bool enabled { get; set; }
	}

	/// <summary>
	/// Clips by name (the host adds them with AddClip). A playing clip advances each frame and, as
	/// the engine's default (play once), stops and rewinds when it reaches its end.
	/// </summary>
	public sealed class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>The default clip, played by Play(); the first added unless set.</summary>
		public AnimationClip clip { get; set; }
		public bool isPlaying => states.Exists(s => s.enabled);
		/// <summary>The state of the named clip, or null.</summary>
		public AnimationState this[string name] => states.Find(s => s.name == name);

		/// <summary>Host: adds (or replaces) a clip of that name and length.</summary>
		public void AddClip(string name, float length)
		{
			var newClip = new AnimationClip { name = name, length = length };
			AnimationState state = this[name];
			if (state == null) states.Add(state = new AnimationState());
			state.clip = newClip;
			if (clip == null || clip.name == name) clip = newClip;
		}

		public bool IsPlaying(string name) => this[name]?.enabled == true;

		/// <summary>Plays the default clip.</summary>
		public bool Play() => clip != null && Play(clip.name);

		/// <summary>Plays the named clip from its current time, stopping (and rewinding) the others.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in states) if (s != state) { s.enabled = false; s.time = 0f; }
			state.enabled = true;
			return true;
		}

		/// <summary>Switches to the named clip (no blending here).</summary>
		public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);

		public void Rewind(string animation)
		{
			AnimationState state = this[animation];
			if (state != null) state.time = 0f;
		}

		/// <summary>Stops and rewinds every clip.</summary>
		public void Stop()
		{
			foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; }
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states)
				if (s.enabled)
				{
					s.time += deltaTime * s.speed;
					if (s.time >= s.length) { s.enabled = false; s.time = 0f; }
				}
		}

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			var a = (Animation)source;
			foreach (AnimationState s in a.states)
				states.Add(new AnimationState { clip = s.clip, time = s.time, speed = s.speed, enabled = s.enabled });
			clip = a.clip;
		}
	}

	public sealed class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	/// <summary>Plays a clip (here: only records that it plays).</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;
		public bool isPlaying { get; private set; }

		/// <summary>Starts the clip (nothing without one).</summary>
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			var a = (AudioSource)source;
			clip = a.clip;
			maxDistance = a.maxDistance;
			rolloffMode = a.rolloffMode;
		}
	}

	/// <summary>A particle effect (here: only whether it plays).</summary>
	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		/// <summary>Removes the particles; none are simulated here, and playing goes on.</summary>
		public void Clear() { }
	}

	/// <summary>The older particle emitter: counts the particles it emitted.</summary>
	public sealed class ParticleEmitter : Component
	{
		public int particleCount { get; private set; }

		/// <summary>Emits one particle.</summary>
		public void Emit() => particleCount++;
		public void ClearParticles() => particleCount = 0;
	}
}

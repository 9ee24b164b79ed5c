// Stand-in for Unity's legacy Animation and AudioSource: clips are blank placeholders with a length;
// Play/CrossFade/Stop set the state, and isPlaying and the state's time follow the frames.
// In a view file an Animation lists its clips as "clips=name:length name:length:loop".
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class Motion : Object { }

	public class AnimationClip : Motion
	{
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Default;
	}

	public class AnimationState : TrackedReference
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public float weight = 1f;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode = WrapMode.Default;
		public AnimationBlendMode blendMode = AnimationBlendMode.Blend;
		public float length { get { return clip == null ? 0f : clip.length; } }
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
		/// <summary>
		/// AddMixingTransform does nothing in this stub, unlike Unity, where it limits the state to
		/// the given transform and, by default, its children.
		/// </summary>
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> m_states = new List<AnimationState>();
		readonly List<string> m_queue = new List<string>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in m_states) if (s.name == name) return s;
				return null;
			}
		}

		public void AddClip(AnimationClip newClip, string newName)
		{
			AnimationState s = this[newName];
			if (s == null) { s = new AnimationState { name = newName }; m_states.Add(s); }
			s.clip = newClip;
			s.wrapMode = newClip.wrapMode;
		}

		internal void SetFromView(string key, string value)
		{
			if (key != "clips") throw new FormatException("Animation has no " + key);
			foreach (string spec in value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] p = spec.Split(':');
				AnimationClip c = new AnimationClip { name = p[0], length = p.Length > 1 ? float.Parse(p[1], CultureInfo.InvariantCulture) : 1f };
				if (p.Length > 2 && p[2] == "loop") c.wrapMode = WrapMode.Loop;
				AddClip(c, p[0]);
				if (clip == null) clip = c;
			}
		}

		internal override void CopyEngineState(Component source)
		{
			foreach (AnimationState s in ((Animation)source).m_states)
				m_states.Add(new AnimationState { name = s.name, clip = s.clip, wrapMode = s.wrapMode, speed = s.speed, layer = s.layer, weight = s.weight, blendMode = s.blendMode });
		}

		internal override void OnAdded()
		{
			base.OnAdded();
			if (playAutomatically && clip != null) Play(clip.name);
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_states) if (s.enabled) return true;
				return false;
			}
		}

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>
		/// The PlayMode argument is dropped, so only states on the same layer stop, whereas Unity's
		/// Play(PlayMode.StopAll) stops every other state.
		/// </summary>
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null)
			{
				Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState o in m_states)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0f; }
			if (!s.enabled) s.time = 0f;
			s.enabled = true;
			return true;
		}

		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// fadeLength is ignored. The state starts at full weight at once and the other states on
		/// its layer stop at once, whereas Unity fades the weights over fadeLength seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name, mode); }
		public void Blend(string name) { Blend(name, 1f); }
		/// <summary>
		/// The weight jumps to targetWeight at once, whereas Unity's Blend moves it there over a
		/// fade length of 0.3 seconds by default.
		/// </summary>
		public void Blend(string name, float targetWeight) { AnimationState s = this[name]; if (s != null) { s.weight = targetWeight; s.enabled = true; } }

		public AnimationState CrossFadeQueued(string name) { return CrossFadeQueued(name, 0.3f, QueueMode.CompleteOthers); }
		public AnimationState CrossFadeQueued(string name, float fadeLength) { return CrossFadeQueued(name, fadeLength, QueueMode.CompleteOthers); }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue)
		{
			if (queue == QueueMode.PlayNow || !isPlaying) Play(name);
			else m_queue.Add(name);
			// This returns the named state itself, whereas Unity's CrossFadeQueued returns a new
			// queued copy of the state. Changes made to the result here therefore also change the
			// original state.
			return this[name];
		}

		public void Stop() { m_queue.Clear(); foreach (AnimationState s in m_states) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
		public void Rewind() { foreach (AnimationState s in m_states) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }

		internal override void FrameTick()
		{
			foreach (AnimationState s in m_states)
			{
				if (!s.enabled) continue;
				s.time += Time.deltaTime * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) continue;
				if ((s.speed >= 0f && s.time >= s.length) || (s.speed < 0f && s.time <= 0f))
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
			if (m_queue.Count > 0 && !isPlaying)
			{
				string next = m_queue[0];
				m_queue.RemoveAt(0);
				Play(next);
			}
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
		public int channels = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public float minDistance = 1f, maxDistance = 500f;
		bool m_playing;
		float m_time;
		// every clip PlayOneShot was asked to play, for the host and tests
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying { get { return m_playing; } }
		public float time
		{
			get { return m_time; }
			set { m_time = value; }
		}

		internal override void OnAdded()
		{
			base.OnAdded();
			if (playOnAwake && clip != null) Play();
		}

		public void Play() { if (clip == null) return; m_playing = true; m_time = 0f; }
		/// <summary>
		/// The delay is ignored and the clip starts at once, whereas Unity first waits the given
		/// number of samples, counted at 44.1 kHz.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_playing = false; m_time = 0f; }
		public void PlayOneShot(AudioClip oneShot) { oneShots.Add(oneShot); }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { oneShots.Add(oneShot); }

		internal override void FrameTick()
		{
			if (!m_playing || clip == null) return;
			m_time += EngineLoop.FrameSeconds * pitch;
			if (m_time < clip.length) return;
			if (loop) m_time -= clip.length;
			else { m_playing = false; m_time = 0f; }
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		/// <summary>
		/// AudioSource in this stub never reads pause or volume, so setting them changes no
		/// playback, unlike Unity, where pause halts all audio sources.
		/// </summary>
		public static bool pause;
	}
}

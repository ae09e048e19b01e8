// Stand-in for the Unity engine's legacy Animation: clips with a length and events; a playing clip
// moves on a frame at a time and sends each event it passes to its object. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once,
		Loop
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent e)
		{
			this.events.Add(e);
		}
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float time;
		public float speed = 1;

		public float length
		{
			get { return this.clip.length; }
		}
	}

	public class Animation : MonoBehaviour
	{
		public bool playAutomatically = true;
		List<string> names = new List<string>();
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		string queued;

		public AnimationState this[string name]
		{
			get { return this.states[name]; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			this.names.Add(newName);
			this.states[newName] = new AnimationState { clip = clip };
		}

		public void Play()
		{
			// Plays the first clip added and throws when none was added, whereas Unity's Play()
			// plays the component's default clip.
			this.Play(this.names[0]);
		}

		public void Play(string name)
		{
			// An unknown clip name throws KeyNotFoundException here, whereas Unity's Play(string)
			// returns false.
			this.playing = this.states[name];
			this.playing.time = 0;
			this.queued = null;
		}

		/// <summary>Plays the clip when the one playing ends, or now, from the time it is set to.</summary>
		public void PlayQueued(string name)
		{
			if (this.playing == null)
			{
				this.playing = this.states[name];
			}
			else
			{
				this.queued = name;
			}
		}

		public void Stop()
		{
			this.playing = null;
			this.queued = null;
		}

		void Start()
		{
			if (this.playAutomatically && this.playing == null && this.names.Count > 0)
			{
				this.Play();
			}
		}

		void Update()
		{
			AnimationState state = this.playing;
			if (state == null)
			{
				return;
			}
			float from = state.time;
			float to = from + Time.deltaTime * state.speed;
			if (to < state.length)
			{
				state.time = to;
				this.send(state, from, to);
			}
			else if (state.clip.wrapMode == WrapMode.Loop)
			{
				state.time = to - state.length;
				this.send(state, from, state.length);
				this.send(state, 0, state.time);
			}
			else
			{
				state.time = state.length;
				this.playing = null;
				this.send(state, from, float.MaxValue);
				if (this.queued != null && !this.gameObject.destroyed)
				{
					this.Play(this.queued);
				}
			}
		}

		void send(AnimationState state, float from, float to)
		{
			foreach (AnimationEvent e in state.clip.events)
			{
				if (e.time >= from && e.time < to && !this.gameObject.destroyed)
				{
					this.gameObject.SendMessage(e.functionName);
				}
			}
		}

		internal override Component clone()
		{
			Animation c = (Animation)base.clone();
			c.states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> pair in this.states)
			{
				c.states[pair.Key] = new AnimationState { clip = pair.Value.clip, time = pair.Value.time, speed = pair.Value.speed };
			}
			c.playing = null;
			return c;
		}
	}
}

// Stand-in for the 2D Toolkit sprite library: placeholder art, sprite and clip names that the
// scene gives and no pictures. Sprite clips move on a frame at a time as tk2d's animator does.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public List<string> names = new List<string>();
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData();
	public Color color = Color.white;
	public Vector3 scale = new Vector3(1, 1, 1);
	/// <summary>The name of the sprite shown.</summary>
	public string spriteName;

	public int GetSpriteIdByName(string name)
	{
		return this.collection.names.IndexOf(name);
	}

	public void SetSprite(int spriteId)
	{
		this.spriteName = this.collection.names[spriteId];
	}

	/// <summary>Placeholder art: a 1 x 1 unit blank.</summary>
	public Bounds GetUntrimmedBounds()
	{
		return new Bounds { size = new Vector3(1, 1, 0) };
	}
}

public class tk2dTiledSprite : tk2dSprite
{
	public Vector2 dimensions;

	public void SetSprite(string name)
	{
		this.spriteName = name;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}

public class tk2dCamera : MonoBehaviour
{
	/// <summary>The screen in world units, 100 pixels a unit, centred on 0,0.</summary>
	public Rect ScreenExtents
	{
		get
		{
			float width = Screen.currentResolution.width / 100F;
			float height = Screen.currentResolution.height / 100F;
			return new Rect(-width / 2, -height / 2, width, height);
		}
	}
}

public class tk2dUIDragItem : MonoBehaviour
{
}

public class tk2dSpriteAnimationClip
{
	public string name;
	public int frameCount;
	public float fps;
	public bool loop;

	public tk2dSpriteAnimationClip(string name, int frameCount, float fps, bool loop)
	{
		this.name = name;
		this.frameCount = frameCount;
		this.fps = fps;
		this.loop = loop;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
	bool playing;
	tk2dSpriteAnimationClip current;
	float time;

	public tk2dSpriteAnimationClip CurrentClip
	{
		get { return this.current ?? (this.clips.Count > 0 ? this.clips[0] : null); }
	}

	/// <summary>The frame shown.</summary>
	public int CurrentFrame
	{
		get { return (int)this.time; }
	}

	public int actualCurrentFrame
	{
		get { return this.CurrentFrame; }
	}

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		return this.clips.Find(c => c.name == name);
	}

	/// <summary>Plays the current or first clip from frame 0.</summary>
	public void Play()
	{
		this.Play(this.CurrentClip);
	}

	public void Play(tk2dSpriteAnimationClip clip)
	{
		this.current = clip;
		this.time = 0;
		this.playing = true;
	}

	public void SetFrame(int frame)
	{
		this.current = this.CurrentClip;
		this.time = frame;
	}

	public void StopAndResetFrame()
	{
		this.playing = false;
		this.time = 0;
	}

	void Update()
	{
		if (!this.playing)
		{
			return;
		}
		this.time += this.current.fps * Time.deltaTime;
		if (this.time >= this.current.frameCount)
		{
			if (this.current.loop)
			{
				this.time %= this.current.frameCount;
			}
			else
			{
				this.time = this.current.frameCount - 1;
				this.playing = false;
			}
		}
	}
}

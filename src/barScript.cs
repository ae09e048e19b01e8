/*
 * Spawns one particle for each frame the bar animator has advanced since the last Update, stepping
 * 0.065 units right per frame from a 0.2 offset. While the animator sits on frame 39, it spawns
 * one spark per Update at a random spot along the bar.
 */
using UnityEngine;

public class barScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;
	public GameObject particle;
	public GameObject spark;
	
	int currentFrame;

	void Start ()
	{
	}

	void Update ()
	{
		if (this.anim.actualCurrentFrame > this.currentFrame)
		{
			Vector3 pos = this.gameObject.transform.position;
			int framesAdvanced = this.anim.actualCurrentFrame - this.currentFrame;
			pos.x += 0.2F + this.currentFrame * 0.065F;
			pos.y -= 0.3F;
			
			while (framesAdvanced > 0)
			{
				// e.g. going from frame 5 to 7 starts at 0.525 and places particles at 0.59 and
				// 0.655.
				pos.x += 0.065F;
				framesAdvanced--;
				
				Instantiate(particle, pos, Quaternion.identity);
			}
		}
		
		// Stored after spawning, so the next Update counts only newly reached frames. A drop back
		// to a lower frame just resets this without spawning anything.
		this.currentFrame = this.anim.actualCurrentFrame;
		
		if (this.currentFrame == 39)
		{
			Vector3 pos = this.gameObject.transform.position;
			pos.x += 0.2F + Random.value * 39F * 0.065F;
			pos.y -= Random.value * 0.6F;
				
			Instantiate(spark, pos, Quaternion.identity);
		}
	}
}

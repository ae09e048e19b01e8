using UnityEngine;

public class animTimeRandomizer : MonoBehaviour
{
	public Animation anim;
	public string clipName;
	
	private int timer;
	
	
	// Use this for initialization
	void Start ()
	{
		// Integer Random.Range excludes 30, so the first bubble plays 21 to 45 frames in, then
		// every 50 frames.
		timer = Random.Range(5, 30);
		anim[clipName].time = Random.Range(0, animation[clipName].length);
		anim[clipName].speed = Random.Range(1.0F, 1.5F);
		anim.PlayQueued(clipName);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (timer % 50 == 0)
		{
			soundHandler.myInstance.bubble.Play();
		}
		
		timer++;
	}
}

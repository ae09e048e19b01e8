/*
 * Short-lived particle spawned along the progress bar. It starts with a random rightward speed, a
 * slight vertical drift, a spin and a scale of 0.8 to 1.0. Each frame it moves, rotates and fades
 * by 0.04 alpha, and it destroys itself once alpha reaches 0.
 */
using UnityEngine;

public class particleScript : MonoBehaviour
{
	private Vector3 speed;
	private Vector3 pos;
	private Vector3 rot;
	private Color color;
	
	public tk2dSprite skin;
	// Use this for initialization
	void Start()
	{
		this.color = skin.color;
		
		this.speed = new Vector3(0.03F + Random.value * 0.03F, (Random.value - 0.5F) / 30F, 0);
		// The spin per frame ranges from -7 to 8 degrees around z.
		this.rot = new Vector3(0, 0, Random.value * 15F - 7F);
		float scale = 0.8F + Random.value * 0.2F;
		this.transform.localScale = new Vector3(scale, scale, 1);
		this.pos = this.transform.position;
	}

	// Update is called once per frame
	void Update()
	{
		if (this.color.a <= 0)
		{
			Destroy(this.gameObject);
			return;
		}
		
		this.color.a -= 0.04F;
		
		this.pos.x += this.speed.x;
		this.pos.y += this.speed.y;
		
		this.transform.position = this.pos;
		this.transform.Rotate(this.rot);
		
		this.skin.color = this.color;
	}
}

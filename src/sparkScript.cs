/*
 * Spark spawned near the full bar. It drifts mostly rightward, with an x speed from -0.00375 to
 * 0.02125 and a slight vertical drift. It starts at half to full opacity and fades by 0.02 per
 * frame until it is destroyed.
 */
using UnityEngine;

public class sparkScript : MonoBehaviour
{
	public tk2dSprite skin;
	
	private float speedX;
	private float speedY;
	private float scale;
	private Vector3 position;
	private Color _color;
	
	// Use this for initialization
	void Start()
	{
		speedX = (Random.value - 0.15F) / 40;
		speedY = (Random.value - 0.5F) / 80;
		
		this._color = new Color(1, 1, 1, 0.5F + Random.value / 2);
		this.position = this.transform.position;
		skin.color = this._color;
	}

	// Update is called once per frame
	void Update()
	{
		this.position.x += speedX;
		this.position.y += speedY;
		
		this._color.a -= 0.02F;
		
		// Checked after fading, so the spark is destroyed on the frame alpha goes below 0 and is
		// never drawn with a negative alpha.
		if (_color.a < 0)
		{
			Destroy(this.gameObject);
			return;
		}

		this.transform.position = this.position;
		this.skin.color = this._color;
	}
}

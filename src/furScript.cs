/*
 * Falling fur clump spawned by the brushing step. Its frame follows Main.charID, so ids 1 to 4
 * give frames 0 to 3. Each frame it drifts sideways, falls and fades by 0.02 alpha, and it
 * destroys itself once alpha drops below 0.
 */
using UnityEngine;

public class furScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim;
	public tk2dSprite skin;
	
	Color _color;
	Vector3 pos;
	float speedX;
	float speedY;
	
	// Use this for initialization
	void Start()
	{
		this.anim.SetFrame(Main.charID - 1);
		this._color = skin.color;
		
		speedX = (Random.value - 0.5F) / 40.0F;
		speedY = 0.03F + (Random.value / 30);
		pos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (this._color.a < 0)
		{
			Destroy(this.gameObject);
			return;
		}
		
		this.pos.x += this.speedX;
		this.pos.y -= this.speedY;
		this._color.a -= 0.02F;
		
		this.transform.position = this.pos;
		this.skin.color = this._color;
	}
}

/*
 * Feeding step with two food items, and the character is set to hungry. Dropping a food onto its
 * test area turns it into a bone, deactivates its dragger and starts a 150-frame chomp. A
 * deactivated food slides down 0.1 per frame until it reaches its start height. When the chomp
 * ends with both foods eaten, completion is reported once, the bar fills and the character turns
 * happy; otherwise it goes back to hungry.
 */
using UnityEngine;

public class eatScript : MonoBehaviour
{
	public draggerUtil food1;
	public draggerUtil food2;
	public tk2dSprite food1Sprite;
	public tk2dSprite food2Sprite;
	
	public GameObject head;
	public tk2dSpriteAnimator progressBar;
	
	public interfaceLayout _interface;
	
	private bool isDragged = false;
	
	private Vector3 feed1Init;
	private Vector3 feed2Init;
	private Vector3 feed1Pos;
	private Vector3 feed2Pos;
	
	private int chewTime;

	// Use this for initialization
	void Start()
	{
		this.transform.position = new Vector3();
		this.gameObject.SetActive(false);
		
		// Start positions are captured once here, so init can put the foods back each time the
		// step starts.
		this.feed1Init = this.food1.gameObject.transform.position;
		this.feed2Init = this.food2.gameObject.transform.position;
	}
	
	private void onAnimCompleted(tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip)
	{
	}
	
	public void startDrag()
	{
		// Dragging is refused while chewing, so no food can be dropped until the chomp timer
		// reaches 0.
		this.isDragged = (this.chewTime == 0);
		
		if (this.isDragged)
		{
			this.food1.gameObject.GetComponent<Animation>().Stop();
			this.food2.gameObject.GetComponent<Animation>().Stop();
		}
	}
	
	public void init()
	{
		this._interface.init();
		
		this.food1.gameObject.SetActive(true);
		this.food2.gameObject.SetActive(true);
		
		//reset positions
		this.food1.gameObject.transform.position = this.feed1Init;
		this.food2.gameObject.transform.position = this.feed2Init;
		this.progressBar.SetFrame(0);
		this._interface.next.SetActive(false);
		
		this.food1.gameObject.GetComponent<Animation>().Play();
		this.food2.gameObject.GetComponent<Animation>().Play();
		this.food1.activated = true;
		this.food2.activated = true;
		
		this.food1Sprite.SetSprite(food1Sprite.GetSpriteIdByName("meat"));
		this.food2Sprite.SetSprite(food2Sprite.GetSpriteIdByName("meat"));
		
		charHandler.nextActionStatic = "hungry";
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			// Release positions are read on every mouse-up, even without a drag, and become the
			// starting point of the downward slide.
			this.feed1Pos = this.food1.transform.position;
			this.feed2Pos = this.food2.transform.position;
			
			if (this.isDragged)
			{
				if (this.food1.activated && this.food1.testArea.testPoint(this.food1.transform.position))
				{
					this.food1Sprite.SetSprite(food1Sprite.GetSpriteIdByName("bone"));
					this.food1.activated = false;
					charHandler.nextActionStatic = "chomp";
					this.chewTime = 150;
					soundHandler.myInstance.playSound(soundHandler.myInstance.chomp);
				}
				if (this.food2.activated && this.food2.testArea.testPoint(this.food2.transform.position))
				{
					this.chewTime = 150;
					this.food2.activated = false;
					this.food2Sprite.SetSprite(food2Sprite.GetSpriteIdByName("bone"));
					charHandler.nextActionStatic = "chomp";
					soundHandler.myInstance.playSound(soundHandler.myInstance.chomp);
				}

				// After the first food is eaten the bar shows frame 20, about half of 39. With
				// both eaten the bar is left alone until the chomp ends.
				if (!this.food1.activated && !this.food2.activated)
				{
				}
				else if (!this.food1.activated)
				{
					this.progressBar.SetFrame(20);
				}
				else if (!this.food2.activated)
				{
					this.progressBar.SetFrame(20);
				}

				if (this.food1.activated)
				{
					this.food1.gameObject.GetComponent<Animation>().Play();
				}
				if (this.food2.activated)
				{
					this.food2.gameObject.GetComponent<Animation>().Play();
				}
				this.isDragged = false;
			}
		}
		
		if (!this.food1.activated)
		{
			// Mathf.Max stops the slide at the start height. Example: released at y 1.0 with a
			// start y of 0.5, the food arrives after five frames.
			this.feed1Pos.y = Mathf.Max(this.feed1Init.y, this.feed1Pos.y - 0.1F);
			this.food1.transform.position = this.feed1Pos;
		}
		if (!this.food2.activated)
		{
			this.feed2Pos.y = Mathf.Max(this.feed2Init.y, this.feed2Pos.y - 0.1F);
			this.food2.transform.position = this.feed2Pos;
		}
		
		// The chew countdown runs whatever the drag state is; only the frame it reaches exactly 0
		// decides the next mood.
		if (chewTime > 0)
		{
			this.chewTime--;
			
			if (chewTime == 0)
			{
				if (!this.food1.activated && !this.food2.activated)
				{
					if (!this._interface.next.activeSelf)
					{
						generalFunction.stepCompleted(this.gameObject, 5);
					}
					
					this._interface.next.SetActive(true);
					this.progressBar.SetFrame(39);
					charHandler.nextActionStatic = "happy";
				}
				else
				{
					charHandler.nextActionStatic = "hungry";
				}
			}
		}
	}
}

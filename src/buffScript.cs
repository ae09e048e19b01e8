/*
 * Runs the towel buffing step with two spots, left and right, tested through the towel's
 * collisionArea points 0 and 1. While dragged, the towel's movement score, capped at 3 per frame,
 * goes to whichever spot the towel is over. When a spot reaches 150, its count is clamped, its
 * check mark shows and its arrow hides. The two counts combined out of 300 drive the 40-frame bar,
 * and completion is reported once.
 */
using UnityEngine;

public class buffScript : MonoBehaviour
{
	private int buffTimeMax = 150;
	private int leftBuffTime;
	private int rightBuffTime;
	
	public GameObject rightArrow;
	public GameObject leftArrow;
	public GameObject checkLeft;
	public GameObject checkRight;
	
	public draggerUtil towel;
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	
	private bool isDragged = false;
	
	// Use this for initialization
	void Start()
	{
		this.transform.position = new Vector3();
		this.gameObject.SetActive(false);
	}
	
	public void startDrag()
	{
		// The towel's own animation is stopped so it does not move the towel while the player
		// drags it; releasing the mouse restarts it.
		this.towel.gameObject.GetComponent<Animation>().Stop();
		this.isDragged = true;
	}
	
	public void init()
	{
		charHandler.nextActionStatic = "idle";
		this.leftBuffTime = 0;
		this.rightBuffTime = 0;
		this.rightArrow.SetActive(true);
		this.leftArrow.SetActive(true);
		this.towel.gameObject.GetComponent<Animation>().Play();
		this._interface.init();
		this.progressBar.SetFrame(0);
		this.checkLeft.SetActive(false);
		this.checkRight.SetActive(false);
	}
	
	// Update is called once per frame
	void Update()
	{
		if (this.isDragged)
		{
			// Example: left 150 and right 143 give 40*293/300 = 39 with integer division, so the
			// step completes at a combined 293 rather than a full 300.
			int step = 40 * (this.leftBuffTime + this.rightBuffTime) / (this.buffTimeMax * 2);
			if (step >= 39)
			{
				if (!this._interface.next.activeSelf)
				{
					generalFunction.stepCompleted(this.gameObject, 6);
				}
				this._interface.next.SetActive(true);
				this.progressBar.SetFrame(39);
			}
			else
			{
				this.progressBar.SetFrame(step);
			}
			
			// A spot's count can pass 150 by up to 2 before this check clamps it on the next
			// frame.
			if (this.leftBuffTime >= this.buffTimeMax)
			{
				this.leftBuffTime = this.buffTimeMax;
				this.checkLeft.SetActive(true);
				this.leftArrow.SetActive(false);
			}
			else if (this.towel.testArea.pointIDTest(0, this.towel.transform.position))
			{
				soundHandler.myInstance.brush.volume = 1.0F;
				this.leftBuffTime += (int)Mathf.Min(3, this.towel.result);
			}
			
			if (this.rightBuffTime >= this.buffTimeMax)
			{
				this.rightBuffTime = this.buffTimeMax;
				this.checkRight.SetActive(true);
				this.rightArrow.SetActive(false);
			}
			else if (this.towel.testArea.pointIDTest(1, this.towel.transform.position))
			{
				this.rightBuffTime += (int)Mathf.Min(3, this.towel.result);
			}
			
			if (towel.result > 0)
			{
				soundHandler.myInstance.brush.volume = 1.0F;
			}
			
			if (Input.GetMouseButtonUp(0))
			{
				this.towel.gameObject.GetComponent<Animation>().Play();
				this.isDragged = false;
			}
		}
	}
}

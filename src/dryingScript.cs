/*
 * Towel drying step. While dragged, the towel's movement score, capped at 3 per frame, adds up
 * toward 500 and maps onto the 40-frame bar. The five drips disappear as step passes 7, 14, 21, 28
 * and 35, and reaching 40 reports completion once and shows next. init resets the count, restarts
 * the towel animation and shows all the drips.
 */
using UnityEngine;

public class dryingScript : MonoBehaviour
{
	private int dryTimeMax = 500;
	public draggerUtil towel;
	private int dryTime;
	
	public GameObject drip1;
	public GameObject drip2;
	public GameObject drip3;
	public GameObject drip4;
	public GameObject drip5;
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
		this.isDragged = true; 
	}
	
	public void init()
	{
		charHandler.nextActionStatic = "idle";
		this.dryTime = 0;
		this._interface.init();
		this.towel.gameObject.GetComponent<Animation>().Play();	
		this.towel.gameObject.SetActive(true);
		this.drip1.SetActive(true);
		this.drip2.SetActive(true);
		this.drip3.SetActive(true);
		this.drip4.SetActive(true);
		this.drip5.SetActive(true);
		this.progressBar.SetFrame(0);
	}
	
	// Update is called once per frame
	void Update()
	{
		if (this.isDragged)
		{
			if (this.isDragged && this.towel.result > 0)
			{	
				int val = (int)Mathf.Min(3, this.towel.result);
				if (val > 0)
				{
					soundHandler.myInstance.brush.volume = 1.0F;
				}
				this.dryTime += val;
				// Example: dryTime 250 gives 40*250/500 = 20, so drip1 and drip2 are hidden.
				int step = 40 * this.dryTime / this.dryTimeMax;
				
				if (step >= 40)
				{
					if (!this._interface.next.activeSelf)
					{
						generalFunction.stepCompleted(this.gameObject, 2);
					}
					this._interface.next.SetActive(true);
					this.progressBar.SetFrame(39);
				}
				else
				{
					// Drips are only ever hidden here; they come back only through init.
					if (step > 7)
						this.drip1.SetActive(false);
					if (step > 14)
						this.drip2.SetActive(false);
					if (step > 21)
						this.drip3.SetActive(false);
					if (step > 28)
						this.drip4.SetActive(false);
					if (step > 35)
						this.drip5.SetActive(false);
					
					this.progressBar.SetFrame(step);
				}
			}
			
			// Releasing the mouse anywhere ends the drag, and progress resumes only after
			// startDrag is called again.
			if (Input.GetMouseButtonUp(0))
			{
				this.isDragged = false;
			}
		}
	}
}

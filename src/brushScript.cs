/*
 * Runs the brushing step. While the brush is dragged, its draggerUtil movement score, capped at 3
 * per frame, adds up toward 570 and drives the 40-frame progress bar; each frame with a score
 * spawns fur and keeps the brush sound at full volume. When the total reaches 570, completion is
 * reported and the next button appears.
 */
using UnityEngine;

public class brushScript: MonoBehaviour
{
	private string screenName;
	private int brushTimerMax = 570;
	private int brushTimer;
	
	public draggerUtil brush;
	public GameObject fur;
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
		this.brushTimer = 0;
		this.progressBar.SetFrame(0);
		this._interface.next.SetActive(false);
		this._interface.init();
		
		soundHandler.myInstance.playSound(soundHandler.myInstance.brush);
	}
	
	// Update is called once per frame
	void Update()
	{
		if (this.isDragged)
		{
			if (brush.result > 0)
			{	
				int val;
				// result is a float, and the cast truncates after the min, so a result between 0
				// and 1 gives val 0: nothing is added and no fur spawns.
				val = (int)Mathf.Min(3, brush.result);
				if (val > 0)
				{
					Instantiate(fur, brush.gameObject.transform.position, Quaternion.identity);
				}
				soundHandler.myInstance.brush.volume = 1.0F;
				
				this.brushTimer += val;
				// Example: brushTimer 285 gives 40*285/570 = 20. Frames 0 to 39 are shown until
				// the total reaches 570, which makes step 40.
				int step = 40 * this.brushTimer / this.brushTimerMax;				
				
				if (step >= 40)
				{
					// Checking next before showing it makes stepCompleted fire only on the first
					// frame the goal is met after init hid the button.
					if (!this._interface.next.activeSelf)
					{
						generalFunction.stepCompleted(this.gameObject, 3);
					}
					this._interface.next.SetActive(true);
					this.progressBar.SetFrame(39);
				}
				else
				{
					this.progressBar.SetFrame(step);
				}
			}
			
			if (Input.GetMouseButtonUp(0))
			{
				this.isDragged = false;
			}
		}
	}
}

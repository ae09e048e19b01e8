/*
 * Kiss step. Each addKiss counts a kiss, makes the character happy, plays the kiss sound and
 * spawns a kiss sprite at the mouse position. The bar fills over 30 kisses, the tap hint hides at
 * the second kiss, and the thirtieth reports completion once. Between kisses, a 60-frame timer
 * returns the character to idle.
 */
using UnityEngine;

public class kissScript : MonoBehaviour
{
	private int kissNum;
	private int kissNumMax = 30;
	
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	public GameObject kissObj;
	public tk2dCamera cam;
	public GameObject tapHand;
	
	private int happyTimer = 0;

	// Use this for initialization
	void Start()
	{
		this.transform.position = new Vector3();
		this.gameObject.SetActive(false);
	}

	public void init()
	{
		this.tapHand.SetActive(true);
		this.progressBar.SetFrame(0);
		this._interface.next.SetActive(false);
		this._interface.init();
		charHandler.nextActionStatic = "idle";
		this.kissNum = 0;
	}
	
	public void addKiss()
	{		
		kissNum++;
		
		charHandler.nextActionStatic = "happy";
		if (kissNum >= kissNumMax)
		{
			if (!this._interface.next.activeSelf)
			{
				generalFunction.stepCompleted(this.gameObject, 8);
			}
			this.progressBar.SetFrame(39);
			this._interface.next.SetActive(true);
			
			// int.MaxValue keeps the timer from reaching 0 during play, so the character stays
			// happy once the goal is met.
			this.happyTimer = int.MaxValue;
		}
		else
		{
			if (kissNum == 2)
			{
				this.tapHand.SetActive(false);
			}
			// Example: 15 kisses give 39*15/30 = 19.
			int step = 39 * kissNum / kissNumMax;
			this.progressBar.SetFrame(step);
			this.happyTimer = 60;
		}
		
		soundHandler.myInstance.kiss.Play();
		
		Vector3 pos = this.cam.camera.ScreenToWorldPoint(Input.mousePosition);
		pos.z = -0.05F;
		Instantiate(this.kissObj, pos, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update()
	{
		if (happyTimer > 0)
		{
			happyTimer--;
			
			if (happyTimer == 0)
			{
				charHandler.nextActionStatic = "idle";
			}
		}
	}
}

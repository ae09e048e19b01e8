/*
 * Turns an object's movement while dragged into a rubbing score in result, which the step scripts
 * read. Squared distance moved each frame is summed and evaluated every third frame. If the sum is
 * above threshold and the object is inside testArea (or there is no testArea), the excess times
 * multiplier times 100 becomes result, capped at 10; otherwise result decays to 0.49 of its value.
 * Toggling activated turns the tk2dUIDragItem on or off.
 */
using UnityEngine;

public class draggerUtil : MonoBehaviour
{
	private static float globalSetting = 100F;
	private static float maxResult = 10F;
	
	public float result;
	public collisionArea testArea;
	public float threshold = 0.02F;
	public float multiplier = 17F;
	public bool activated = true;
	
	private Vector3 prevPos;
	private int delay;
	private int delayMax = 2;
	private float dist;
	private bool currentActivate = true;
	
	// Use this for initialization
	void Start()
	{
		this.prevPos = this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (this.activated)
		{
			Vector3 pos = this.gameObject.transform.position;
			float dx = pos.x - this.prevPos.x;
			float dy = pos.y - this.prevPos.y;
			this.dist += dx * dx + dy * dy;
			
			if (this.delay == 0)
			{
				bool inArea = (this.testArea == null) || this.testArea.testPoint(pos);
				
				if (this.dist > this.threshold && inArea)
				{
					// Example with the defaults: a sum of 0.03 gives (0.03 - 0.02) * 17 * 100 =
					// 17, which is capped to 10.
					this.result = Mathf.Min(maxResult, (this.dist - this.threshold) * this.multiplier * globalSetting);
				}
				else
				{
					this.result *= 0.49F;
				}
				
				this.dist = 0;
				this.delay = this.delayMax;
			}
			else
			{
				this.delay--;
			}
			
			this.prevPos = pos;
		}
		
		if (this.activated != this.currentActivate)
		{
			this.currentActivate = this.activated;
			this.gameObject.GetComponent<tk2dUIDragItem>().enabled = this.currentActivate;
		}
	}
}

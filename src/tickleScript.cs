/*
 * Tracks a tickle drag. Each dragged frame adds up to 3 from the hand dragger's result to
 * tickleTimer, which is scaled into the 40-frame bar. When the bar is full it reports step 7 and
 * shows the next button.
 */
using UnityEngine;

public class tickleScript : MonoBehaviour {
	
	bool isDragged;
	int tickleTimer;
	int tickleTimerMax = 770;
	
	int happyTimer;
	
	public draggerUtil hand;
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	
	void Start() {
		transform.position = new Vector3(0,0,0);
		gameObject.SetActive(false);
	}
	
	public void startDrag() {
		isDragged = true;	
	}
	
	public void init() {
		tickleTimer = 0;
		progressBar.SetFrame(0);
		_interface.next.SetActive(false);
		_interface.init();
		charHandler.nextActionStatic = "idle";
		happyTimer = 0;
	}

	// Update is called once per frame
	void Update () {
	
		if (isDragged) {
			if (hand.result > 0){
				
				int addition = (int) Mathf.Min(3,hand.result);
				
				if (addition > 0) {
					soundHandler.myInstance.brush.volume = 1f;
					charHandler.nextActionStatic = "happy";
				}
						
				tickleTimer += addition;
				// 770 fills the bar; e.g. 385 gives frame 20.
				int frame = (tickleTimer)*40/(tickleTimerMax);
				
				if (frame >= 40) {
					if (!_interface.next.activeSelf) {
						generalFunction.stepCompleted(gameObject, 7);
						// Progress sets happyTimer to 4, so the character returns to idle 4 frames
						// after the last progress; int.MaxValue here keeps it happy far longer
						// after completion.
						happyTimer = int.MaxValue;
					}
					_interface.next.SetActive(true);
					progressBar.SetFrame(39);
				}
				else {
					
					happyTimer = 4;
					
					progressBar.SetFrame(frame);
				}
			}
			
			if (Input.GetMouseButtonUp(0)) {
				isDragged = false;
			}
		}
		
		if (happyTimer > 0) {
			happyTimer --;
			if (happyTimer == 0) {
				charHandler.nextActionStatic = "idle";
			}
		}
	}
}

/*
 * Runs the foam step. init restores the dirt sprite to full opacity, hides the bubbles and plays
 * the foam's idle animation, and startDragFoam stops that animation and begins a drag. While
 * dragging, Update adds up to 3 per frame from the foam dragger's result to bubbleAdd, fading the
 * dirt and showing bubbles as the 40-frame bar fills. When the bar is full it reports step 0 and
 * shows the next button.
 */
using UnityEngine;

public class washScript : MonoBehaviour {
	
	bool isDragged;
	
	public draggerUtil foam;
	public GameObject bubble1;
	public GameObject bubble2;
	public GameObject bubble3;
	public GameObject bubble4;
	public GameObject bubble5;
	public GameObject bubble6;
	public GameObject bubble7;
	public tk2dSprite dirt;
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	
	int bubbleAdd;
	int bubbleMax = 500;
	
	/// <summary>
	/// Dirt colour read in Start; only its alpha changes afterwards.
	/// </summary>
	Color defaultColor;
	
	void Start() {
		transform.position = new Vector3(0,0,0);
		gameObject.SetActive(false);
		
		defaultColor = dirt.color;
	}
	
	public void startDragFoam() {
		foam.gameObject.GetComponent<Animation>().Stop();
		isDragged = true;	
	}
	
	public void init() {
		_interface.init();
		defaultColor.a = 1f;
		dirt.color = defaultColor;
		bubbleAdd = 0;
		foam.gameObject.GetComponent<Animation>().Play();
		foam.gameObject.SetActive(true);
		bubble1.SetActive(false);
		bubble2.SetActive(false);
		bubble3.SetActive(false);
		bubble4.SetActive(false);
		bubble5.SetActive(false);
		bubble6.SetActive(false);
		bubble7.SetActive(false);
		
		progressBar.SetFrame(0);
		
		charHandler.nextActionStatic = "idle";
	}

	// Update is called once per frame
	void Update () {
		if (isDragged) {
			if (foam.result > 0){
				
				int addition = (int) Mathf.Min(3,foam.result);
				
				if (addition > 0) {
					soundHandler.myInstance.brush.volume = 1f;
				}
						
				bubbleAdd += addition;
				int frame = (bubbleAdd)*40/(bubbleMax);
				
				// Alpha falls linearly to 0 at bubbleMax; e.g. bubbleAdd 250 gives alpha 0.5 and
				// frame 20, showing bubbles 1 to 3.
				defaultColor.a = Mathf.Max(0, 1 - (float) bubbleAdd / bubbleMax);
				dirt.color = defaultColor;
				
				if (frame >= 40) {
					if (!_interface.next.activeSelf) {
						generalFunction.stepCompleted(gameObject, 0);
					}
					_interface.next.SetActive(true);
					progressBar.SetFrame(39);
				}
				else {
					
					if (frame > 5){
						bubble1.SetActive(true);
					}
					
					if (frame > 10){
						bubble2.SetActive(true);
					}
					
					if (frame > 15){
						bubble3.SetActive(true);
					}
					
					if (frame > 25){
						bubble4.SetActive(true);
					}
					
					if (frame > 30){
						bubble5.SetActive(true);
					}
					
					if (frame > 35){
						bubble6.SetActive(true);
					}
					
					if (frame > 37){
						bubble7.SetActive(true);
					}
					
					progressBar.SetFrame(frame);
				}
			}
			
			// Releasing the mouse ends the drag and restarts the idle animation; bubbleAdd is kept
			// until init.
			if (Input.GetMouseButtonUp(0)) {
				foam.gameObject.GetComponent<Animation>().Play();
				isDragged = false;
			}
		}
	}
}

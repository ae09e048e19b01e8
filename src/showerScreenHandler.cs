/*
 * Runs a drag-to-rinse step. init resets the shower, bubbles, drips and progress bar and starts
 * the water sound, and startDrag begins a drag. While the drag lasts, Update adds the dragger's
 * result to showerTime, hides bubbles and shows drips in bands of the 40-frame bar, and when the
 * bar is full reports step 1 and shows the next button. Releasing the mouse restarts the shower's
 * idle animation.
 */
using UnityEngine;

public class showerScreenHandler : MonoBehaviour {	
	
	public draggerUtil shower;
	public tk2dSpriteAnimator showerClip;
	public GameObject bubble1;
	public GameObject bubble2;
	public GameObject bubble3;
	public GameObject bubble4;
	public GameObject bubble5;
	public GameObject bubble6;
	public GameObject bubble7;
	
	public GameObject drip1;
	public GameObject drip2;
	public GameObject drip3;
	public GameObject drip4;
	public GameObject drip5;
	
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	
	bool isDragged;
	
	int showerTime;
	
	/// <summary>
	/// showerTime that fills the progress bar, mapping to frame 40.
	/// </summary>
	int showerTimeMax = 500;
	
	void Start() {
		transform.position = new Vector3(0,0,0);
		gameObject.SetActive(false);
	}
	
	public void init() {

		showerTime = 0;
		_interface.init ();
		
		shower.gameObject.GetComponent<Animation>().Play();
		shower.gameObject.SetActive(true);
		
		bubble1.SetActive(true);
		bubble2.SetActive(true);
		bubble3.SetActive(true);
		bubble4.SetActive(true);
		bubble5.SetActive(true);
		bubble6.SetActive(true);
		bubble7.SetActive(true);
		
		drip1.SetActive(false);
		drip2.SetActive(false);
		drip3.SetActive(false);
		drip4.SetActive(false);
		drip5.SetActive(false);
		
		progressBar.SetFrame(0);
		showerClip.StopAndResetFrame();
		
		soundHandler.myInstance.water.Play();
		
		charHandler.nextActionStatic = "idle";
		
	}
	
	public void startDrag() {
		shower.gameObject.GetComponent<Animation>().Stop();
		showerClip.Play();
		isDragged = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isDragged) {
			if (isDragged) {
				
				soundHandler.myInstance.water.volume = 1f;
				
				if (shower.result > 0){
					// Caps progress at 3 per frame, so a full bar takes at least 167 dragged
					// frames.
					int addition = (int) Mathf.Min(3,shower.result);
					
					showerTime += addition;
					// Integer scale to 0..40; e.g. showerTime 100 gives 100*40/500 = 8, which
					// passes the first band (>7) and swaps bubble1 for drip1.
					int frame = (showerTime)*40/(showerTimeMax);
					
					if (frame >= 40) {
						// The next button doubles as a completion flag, so stepCompleted runs once
						// until init clears it.
						if (!_interface.next.activeSelf) {
							generalFunction.stepCompleted(gameObject, 1);
						}
						_interface.next.SetActive(true);
						progressBar.SetFrame(39);
					}
					else {
						
						if (frame > 7){
							bubble1.SetActive(false);
							drip1.SetActive(true);
						}
						
						if (frame > 14){
							bubble2.SetActive(false);
							bubble3.SetActive(false);
							drip2.SetActive(true);
						}
						
						if (frame > 21){
							bubble4.SetActive(false);
							drip3.SetActive(true);
						}
						
						if (frame > 28){
							bubble5.SetActive(false);
							bubble6.SetActive(false);
							drip4.SetActive(true);
						}
						
						if (frame > 35){
							bubble7.SetActive(false);
							drip5.SetActive(true);
						}
						
						progressBar.SetFrame(frame);
					}
				}
			}
			
			if (Input.GetMouseButtonUp(0)) {
				shower.gameObject.GetComponent<Animation>().Play();
				showerClip.StopAndResetFrame();
				isDragged = false;
			}
		}
	}
}

/*
 * Handles the sick step. init hides the needle, resets the bar and makes the character sad, and
 * showNeedle reveals the needle and guide. Update waits for a mouse release with the needle inside
 * its test area, then plays the bar and needle animation, and at bar frame 39 reports step 9 and
 * shows the next button.
 */
using UnityEngine;

public class sickScript : MonoBehaviour {

	bool needNeedle = true;

	public draggerUtil needle;
	public tk2dSpriteAnimator needleAnim;
	public tk2dSpriteAnimator progressBar;
	public interfaceLayout _interface;
	public GameObject guide;
	
	Vector3 needleInitPos;
	
	int soundTimer;
	
	void Start() {
		transform.position = new Vector3(0,0,0);
		gameObject.SetActive(false);

		needleInitPos = needle.transform.position;
	}
	
	public void init() {
	
		// Frames until the first sad sound; Range over ints excludes the upper bound, so 30 to 99.
		soundTimer = UnityEngine.Random.Range(30, 100);
	
		needNeedle = true;
		needle.transform.position = needleInitPos;
		needle.gameObject.SetActive(false);
		needleAnim.StopAndResetFrame();
		charHandler.nextActionStatic = "sad";
		needle.activated = true;
		_interface.init();
		
		guide.SetActive(false);
		
		progressBar.SetFrame(0);
	}
	
	public void showNeedle() {
		guide.SetActive(true);	
		needle.gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (needNeedle) {
			if (Input.GetMouseButtonUp(0)) {
				if (needle.testArea.testPoint(needle.transform.position)) {
					progressBar.Play();
					needleAnim.Play();
					guide.SetActive(false);
					needNeedle = false;
					needle.activated = false;
				}
			}
			else {
	            // Counts down only on frames without a mouse release, then rearms to 130 to 199
	            // frames.
	            if (soundTimer == 0) {
	                soundHandler.myInstance.playSound(soundHandler.myInstance.petSad);
	                soundTimer = UnityEngine.Random.Range(130, 200);
	            }
	            else {
					soundTimer --;
				}
	        }
		}
		else {
			if (progressBar.CurrentFrame == 39 && !_interface.next.activeSelf) {
				needle.gameObject.SetActive(false);
				charHandler.nextActionStatic = "happy";
				generalFunction.stepCompleted(gameObject, 9);
				_interface.next.SetActive(true);
			}
		}
	}
}

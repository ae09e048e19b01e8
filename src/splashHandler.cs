/*
 * Shows a full-screen splash until the house advert manager is ready or seven seconds have passed
 * since the level loaded, then hands control to the main menu.
 */
using UnityEngine;
public class splashHandler : MonoBehaviour {
    public Main main;
    public tk2dSprite skin;
    public tk2dCamera cam;
	// Use this for initialization
	void Start () {
        this.transform.position = Vector3.zero;
        this.gameObject.SetActive(false);
	}

    public void init() {
        // Stretches the sprite to fill the camera, with width and height scaled independently; a
        // 4.8-wide view and a 2.4-wide sprite give an x scale of 2.
        skin.scale = new Vector3(cam.ScreenExtents.width / skin.GetUntrimmedBounds().size.x, cam.ScreenExtents.height / skin.GetUntrimmedBounds().size.y, 1f);
        this.gameObject.SetActive(true);
    }
	// Update is called once per frame
	void Update () {
        if(AVHouseAdManager.ready || Time.timeSinceLevelLoad > 7) {
            main.initMainMenu();
            this.gameObject.SetActive(false);
        }
	}
}

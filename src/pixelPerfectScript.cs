/*
 * Requests a base banner advert and converts the screen resolution, capped at 480 by 800 pixels,
 * into world units for other scripts' layouts.
 */
using UnityEngine;

public class pixelPerfectScript : MonoBehaviour {
    public static float screenCamWidth;
    public static float screenCamHeight;

    public static float pixelPerUnit = 100;
	// Use this for initialization
	void Start () {
        AVAdwhirlManager.Instance.ShowAdvertAtBase(AVAdwhirlManager.BannerAdSlot.BannerAdSlot_1);
        // A 720 by 1280 display gives 480/100 = 4.8 wide and 800/100 = 8 high; smaller screens use
        // their own size.
        screenCamWidth = (Mathf.Min(480, Screen.currentResolution.width) / pixelPerUnit);
        screenCamHeight = (Mathf.Min(800, Screen.currentResolution.height) / pixelPerUnit);
	}
	// Update is called once per frame
	void Update () {
	
	}
}

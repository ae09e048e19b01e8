/*
 * Places the in-game interface buttons relative to the camera size in pixelPerfectScript and hides
 * the next button. init must run after those static sizes have been set.
 */
using UnityEngine;

public class interfaceLayout : MonoBehaviour {
    public GameObject bar;
    public GameObject next;
    public GameObject moreGames;
    public GameObject mute;
	// Use this for initialization
	void Start () {
	
	}
    public void init() {
        // Mute and bar use mirrored x factors of 0.49 at the same height; a width of 4.8 gives x =
        // ±2.352.
        mute.transform.position = new Vector3(pixelPerfectScript.screenCamWidth * 0.49f, pixelPerfectScript.screenCamHeight * 0.49f);
        bar.transform.position = new Vector3(-pixelPerfectScript.screenCamWidth * 0.49f, pixelPerfectScript.screenCamHeight * 0.49f);
        next.transform.position = new Vector3(pixelPerfectScript.screenCamWidth * 0.38f, pixelPerfectScript.screenCamHeight * Main.bottomLimit);
        moreGames.transform.position = new Vector3(-pixelPerfectScript.screenCamWidth * 0.31f, pixelPerfectScript.screenCamHeight * 0.34f);
        next.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	
	}
}

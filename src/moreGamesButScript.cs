/*
 * Shows one entry in a list of other apps: it stretches a tiled background to screen width, fills
 * in the title and description over alternating backgrounds, opens the app's store page and starts
 * an icon download through the loader.
 */
using UnityEngine;

public class moreGamesButScript : MonoBehaviour {
	public string title;
	public string description;
	public string url;
	public string package;
	
	public tk2dTextMesh titleTxt;
	public tk2dTextMesh descTxt;
	public string icon_url;
	
	public tk2dTiledSprite bg;
	
	public AVtk2dButton button;
	public imageLoader loader;
	
	// Use this for initialization
	void Start () {
		// The height stays fixed at 140 while the width follows the current screen resolution.
		Vector2 size = new Vector2(Screen.currentResolution.width,140);
		bg.dimensions = size;
	}
	
	public void updateDisplay(bool isOdd) {
		Debug.Log(isOdd);
		if(isOdd) {
			bg.SetSprite("menu-link-bg1");
		} else {
			bg.SetSprite("menu-link-bg2");
		}
		titleTxt.text = title;
		descTxt.text = description;
	}
	
	public void getLink() {
		// The market scheme asks the device to open the store listing for this package id.
		Application.OpenURL("market://details?id="+package);
	}
	
	public void loadIcon() {
		StartCoroutine(loader.loadIcon(icon_url, "mid", 2));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

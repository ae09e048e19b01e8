using UnityEngine;


public class notesHandler : MonoBehaviour {
    
    public tk2dSprite skin;
    private Color32 color = new Color32(255, 255, 255, 0);
	// Use this for initialization
	void Start () {
        skin.color = color;
	}

    public void noteStarted() {
        MainMenuScript.showGuide = false;
        color.a = 255;
    }

	// Update is called once per frame
	void Update () {
        if(color.a > 0) {
            // Fades 10% per frame. The byte cast truncates, so 255 reaches 0 within a few dozen
            // frames.
            color.a = (byte)( color.a * 0.9f );
            skin.color = color;
        }
	}
}

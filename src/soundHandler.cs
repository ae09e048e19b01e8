/*
 * Holds the game's audio sources behind a static instance and applies optional per-frame fades.
 * Each fader below 1 multiplies its source's volume every frame, so the volume falls
 * geometrically. A fader of 1 or more leaves the volume untouched.
 */
using UnityEngine;

public class soundHandler : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so callers reaching myInstance before this Start has run get null.
    /// </summary>
    public static soundHandler myInstance;
    
	// Use this for initialization
	void Start () {
        myInstance = this;
	}

    public void playSound(AudioSource sound) {
        sound.Play();
    }

    public AudioSource button;
    public AudioSource bubble;
    public AudioSource brush;
    public AudioSource kiss;
    public AudioSource water;
    public AudioSource chomp;
    public AudioSource chime;
    public AudioSource petHappy;
    public AudioSource petSad;
    public AudioSource cameraSnap;

    public float petSadFader = 1;

    public float buttonFader = 1;
    public float bubbleFader = 1;
    public float brushFader = 1;
    public float kissFader = 1;
    /// <summary>
    /// The default of 0.9 fades the water source from the first frame: after 10 frames its volume
    /// is 0.9^10, about 0.35 of where it began.
    /// </summary>
    public float waterFader = 0.9f;
    public float chompFader = 1;
    public float chimeFader = 1;
    public float petHappyFader = 1;
    public float cameraSnapFader = 1;
	// Update is called once per frame
	void Update () {
        if(buttonFader < 1) {
            button.volume *= buttonFader;
        }
        if(bubbleFader < 1) {
            bubble.volume *= bubbleFader;
        }
        if(brushFader < 1) {
            brush.volume *= brushFader;
        }
        if(kissFader < 1) {
            kiss.volume *= kissFader;
        }
        if(waterFader < 1) {
            water.volume *= waterFader;
        }
        if(chompFader < 1) {
            chomp.volume *= chompFader;
        }
        if(chimeFader < 1) {
            chime.volume *= chimeFader;
        }
        if(petHappyFader < 1) {
            petHappy.volume *= petHappyFader;
        }
        if(petSadFader < 1) {
            petSad.volume *= petSadFader;
        }
        if(cameraSnapFader < 1) {
            cameraSnap.volume *= cameraSnapFader;
        }
	}
}

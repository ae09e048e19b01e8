/*
 * Toggles global audio between full volume and silence, and shows a cross marker while muted.
 */
using UnityEngine;

public class muteHandler : MonoBehaviour {
    public GameObject cross;
    /// <summary>
    /// Static, so the state is shared by all instances and survives scene loads; Start syncs each
    /// new cross to it.
    /// </summary>
    private static bool soundEnabled = true;
    // Use this for initialization
    void Start () {
        cross.SetActive(!soundEnabled);
	}
    public void soundToggle() {

        soundEnabled = !soundEnabled;
        
        if(soundEnabled) {
            AudioListener.volume = 1.0f;
        } else {
            AudioListener.volume = 0;
        }

        cross.SetActive(!soundEnabled);
    }
	// Update is called once per frame
	void Update () {
	
	}
}

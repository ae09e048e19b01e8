using UnityEngine;

public class popUpEvent : MonoBehaviour {
    public bool shouldClose = false;
    public GameObject mainPopup;
    // Use this for initialization
    void Start () {
	}
    public void startAdvEvent() {
        
    }
    /// <summary>
    /// With shouldClose set the whole popup is hidden; otherwise only this panel, and the popup
    /// stays open.
    /// </summary>
    public void closeAdvEvent() {
        if(shouldClose) {
            mainPopup.SetActive(false);
        } else {
            this.gameObject.SetActive(false);
        }
        Debug.Log("close");
    }
	// Update is called once per frame
	void Update () {

    }
}

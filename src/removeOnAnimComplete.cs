using UnityEngine;

public class removeOnAnimComplete : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
    public void destroy() {
        // Destroys the whole object this component is on, not just the component.
        Object.Destroy(this.gameObject);
    }
	// Update is called once per frame
	void Update () {
	
	}
}

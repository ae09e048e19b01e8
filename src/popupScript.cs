/*
 * Drives a rate-the-app popup with two panels. The rate panel opens the store page or leads to an
 * email panel that composes a support mail. Panels leave with an exit animation, and the
 * shouldClose flag on the rate panel's popUpEvent decides what is hidden afterwards.
 */
using UnityEngine;

public class popupScript : MonoBehaviour {
    public GameObject ratePanel;
    public GameObject emailPanel;

    public string appID = "com.example.[GAME TITLE]";			// PACKAGE_NAME_HERE (without .apk)
	public string supportEmail = "support@studio.example";			// your email support email
	public string subjectEmail = "What I think of [GAME NAME]";		// game name
	public string bodyEmail = string.Empty;
	// Use this for initialization
	void Start () {
        this.gameObject.SetActive(false);
    }
    
    public void initPopup() {
        this.transform.position = Vector3.zero;
        this.gameObject.SetActive(true);
        ratePanel.SetActive(true);
        emailPanel.SetActive(false);
        // popUpEvent.closeAdvEvent hides only the rate panel while this is false, and the whole
        // popup once closeRate or doRate set it to true.
        ratePanel.GetComponent<popUpEvent>().shouldClose = false;
        ratePanel.animation.Play("anim_rate_enter");
    }
    public void emailPopup() {
        soundHandler.myInstance.button.Play();
        emailPanel.SetActive(true);
        ratePanel.animation.Play("anim_rate_out");
        emailPanel.animation.Play("anim_rate_enter");
    }
    public void closeRate() {
        soundHandler.myInstance.button.Play();
        ratePanel.GetComponent<popUpEvent>().shouldClose = true;
        ratePanel.animation.Play("anim_rate_out");
    }
    public void doRate() {
        // The market scheme opens the store listing for appID.
        Application.OpenURL("market://details?id=" + appID + "#rate");
        ratePanel.GetComponent<popUpEvent>().shouldClose = true;
        ratePanel.animation.Play("anim_rate_out");
    }
	public void doEmail() {
        SendEmail();
        emailPanel.animation.Play("anim_rate_out");
	}
    public void cancelEmail() {
        soundHandler.myInstance.button.Play();
        emailPanel.animation.Play("anim_rate_out");
    }
	private void SendEmail() {
		string email = supportEmail;
		string subject = MyEscapeURL(subjectEmail);
		string body = MyEscapeURL(bodyEmail);
		
		// Subject and body pass through MyEscapeURL; the address is used as it stands.
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	private string MyEscapeURL (string url) {
		return WWW.EscapeURL (url).Replace ("+","%20");
	}
	// Update is called once per frame
	void Update () {
	}
}

using UnityEngine;

/// <summary>
/// Main menu. The guide shows until a note starts.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
	public static bool showGuide = true;
	
	public GameObject playButton;
	public GameObject guide;
	
	// Use this for initialization
	void Start()
	{
		this.gameObject.SetActive(false);
		this.transform.position = new Vector3();
	}
	
	public void init()
	{
		this.playButton.transform.position = new Vector3(0, Main.bottomLimit * pixelPerfectScript.screenCamHeight);
	}
	
	// Update is called once per frame
	void Update()
	{
		this.guide.SetActive(MainMenuScript.showGuide);
	}
}

/*
 * Character selection screen. Each of the four select handlers plays the button sound, stores its
 * id (1 to 4) in Main.charID, moves the selection mark onto that character and reveals the play
 * button. The play button hands off to Main.instance.initGame. init hides the mark and the button,
 * so the game cannot start before a character is chosen.
 */
using UnityEngine;

public class charSelectScript : MonoBehaviour
{
	public GameObject playButton;
	public GameObject selectMark;
	public GameObject char1;
	public GameObject char2;
	public GameObject char3;
	public GameObject char4;

	// Use this for initialization
	void Start()
	{
		this.gameObject.SetActive(false);
		this.gameObject.transform.position = new Vector3();
	}

	public void init()
	{
		// The position is scaled by the camera size: 0.38 of its width across, and
		// Main.bottomLimit times its height down.
		playButton.transform.position = new Vector3(0.38F * pixelPerfectScript.screenCamWidth, Main.bottomLimit * pixelPerfectScript.screenCamHeight);
		playButton.SetActive(false);
		selectMark.SetActive(false);
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	/// <summary>
	/// Choosing again just moves the mark and overwrites Main.charID; the last choice wins.
	/// </summary>
	private void charSelected(int id, GameObject obj)
	{
		this.playButton.SetActive(true);
		this.selectMark.SetActive(true);
		Main.charID = id;
		this.selectMark.transform.position = obj.transform.position;
	}
	
	public void selectChar1()
	{
		soundHandler.myInstance.playSound(soundHandler.myInstance.button);
		this.charSelected(1, char1);
	}
	
	public void selectChar2()
	{
		soundHandler.myInstance.playSound(soundHandler.myInstance.button);
		this.charSelected(2, char2);
	}
	
	public void selectChar3()
	{
		soundHandler.myInstance.playSound(soundHandler.myInstance.button);
		this.charSelected(3, char3);
	}
	
	public void selectChar4()
	{
		soundHandler.myInstance.playSound(soundHandler.myInstance.button);
		this.charSelected(4, char4);
	}
	
	public void initGame()
	{
		Main.instance.initGame();
	}
}

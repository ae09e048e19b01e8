/*
 * Static hooks shared by the screens. screenStarted sends the name from Main.getScreenName to
 * Google Analytics. stepCompleted sets the character to happy and plays the happy and chime
 * sounds. screenEnded does nothing.
 */
using UnityEngine;

public class generalFunction : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
	
	public static void screenStarted(GameObject screen, int screenID)
	{
		GoogleAnalytics.TrackScreen(Main.getScreenName(screenID));
	}
	
	public static void stepCompleted(GameObject screen, int screenID)
	{
		charHandler.nextActionStatic = "happy";
		soundHandler.myInstance.playSound(soundHandler.myInstance.petHappy);
		
		soundHandler.myInstance.playSound(soundHandler.myInstance.chime);
	}
	
	public static void screenEnded(GameObject screen, int screenID)
	{
	}
}

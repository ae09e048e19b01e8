/*
 * Rotates through seven game titles and their store IDs as a cross-promotion, starting from a
 * random point. When the dialog answers "true", it opens the current store page and moves to the
 * next entry.
 */
using UnityEngine;

public class YesNoDialogBox : MonoBehaviour 
{
	public YesNoDialogBox()
	{
	}
	
	private int queue;
	private string game_ID;
	/// <summary>
	/// Static, so every instance shares it; Start overwrites this initial value.
	/// </summary>
	public static string gameTitle = "Koala Care";
	void Start()
	{
		// The integer overload excludes 7, giving 0 to 6; scrollAdvert then advances once, so 6
		// shows entry 0.
		queue = Random.Range(0,7);
		scrollAdvert ();
	}
	
	void scrollAdvert() 
	{
		queue++;
		// Wraps 7 back to 0, so the default branch only ever handles 6.
		queue = queue % 7;
		switch (queue)
		{
			case 0:
				gameTitle = "Kiss Kiss Office";
				game_ID = "com.calrofen.kisskissoffice";
			break;
			case 1:
				gameTitle = "Classroom Kissing";
				game_ID = "com.calrofen.classroomkissing";
			break;
			case 2:
				gameTitle = "Kissing on a Ferry";
				game_ID = "com.calrofen.kissingferry";
			break;
			case 3:
				gameTitle = "Kitty Smooch";
				game_ID = "com.calrofen.kittykissing";
			break;
			case 4:
				gameTitle = "Kitty Play";
				game_ID = "com.calrofen.kittyplay";
			break;
			case 5:
				gameTitle = "Unicorn Play";
				game_ID = "com.calrofen.unicornplay";
			break;
			default:
				gameTitle = "Koala Pet Care";
				game_ID = "air.KoalaCare";
			break;
		}
	}
	
	void Update ()
	{
	
	}

	
	// Answer from dialog box
	public void YesNoCallback(string message)
	{
		// Only the exact string "true" acts; any other answer keeps the current entry.
		if (message == "true")
		{
			Application.OpenURL("market://details?id="+ game_ID);
			scrollAdvert();
		}
		else
		{
		}
	}


}

/*
 * Keeps the character's sprites in step with two shared values. Main.charID picks the body, the
 * tail and the head clip set. The static nextActionStatic, written by the step scripts, picks the
 * head clip named char<id>_<action>. Each Update compares both values with cached copies and
 * redraws only when one changes.
 */
using UnityEngine;
using System;

public class charHandler: MonoBehaviour
{
	public tk2dSpriteAnimator head;
	public tk2dSpriteAnimator eyes;
	
	public tk2dSprite body;
	public tk2dSprite tail;
	
	/// <summary>
	/// Starts at -1 so the first Update loads sprites for the current Main.charID, unless that is
	/// also -1.
	/// </summary>
	int currentID = -1;
	
	public static string nextActionStatic = "idle";
	string currentAction = String.Empty;
	
	// Use this for initialization
	void Start()
	{
		this.currentAction = charHandler.nextActionStatic;
		Update();
	}
	
	void updateHead()
	{
		head.Play(head.GetClipByName("char" + currentID + "_" + currentAction));
		// happy hides the eye overlay, sad plays the sad eye clip, and any other action plays
		// blink with the eyes shown.
		if (currentAction == "happy")
		{
			eyes.gameObject.SetActive(false);
		}
		else if (currentAction == "sad")
		{
			eyes.Play(eyes.GetClipByName("sad"));
			eyes.gameObject.SetActive(true);
		}
		else
		{
			eyes.Play(eyes.GetClipByName("blink"));
			eyes.gameObject.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Main.charID != this.currentID)
		{
			this.currentID = Main.charID;
			
			Debug.Log(Main.charID);
			
			body.SetSprite(body.GetSpriteIdByName("body" + currentID));
			tail.SetSprite(tail.GetSpriteIdByName("tail" + currentID));
			head.Play();
			
			updateHead();
		}
		
		if (charHandler.nextActionStatic != this.currentAction)
		{
			this.currentAction = charHandler.nextActionStatic;
			
			updateHead();
		}
	}
}

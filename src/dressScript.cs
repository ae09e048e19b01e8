/*
 * Dress-up screen controller. init clears the worn items through dressUnitScript.reset, opens the
 * main panel and places the panels and the next and moreGames buttons at positions scaled by the
 * camera size. Each item panel method closes all four panels before opening its own, so exactly
 * one panel is visible after any of these calls.
 */
using UnityEngine;

public class dressScript : MonoBehaviour
{
	public GameObject mainPanel;
	public GameObject item1Panel;
	public GameObject item2Panel;
	public GameObject item3Panel;
	
	public dressUnitScript dress;
	public GameObject next;
	public GameObject moreGames;
	
	// Use this for initialization
	void Start()
	{
		this.gameObject.SetActive(false);
		this.transform.position = new Vector3();
	}
	
	public void init()
	{
		this.dress.reset();
		
		this.initMainPanel();
		this.mainPanel.transform.position = new Vector3(0.36F * pixelPerfectScript.screenCamWidth, 0);
		// The three item panels share one spot, which works because closePanels hides all the
		// others first.
		this.item1Panel.transform.position = new Vector3(0.32F * pixelPerfectScript.screenCamWidth, 0.6F);
		this.item2Panel.transform.position = new Vector3(0.32F * pixelPerfectScript.screenCamWidth, 0.6F);
		this.item3Panel.transform.position = new Vector3(0.32F * pixelPerfectScript.screenCamWidth, 0.6F);
		
		// next goes to the same camera-relative spot as the character screen's play button.
		this.next.transform.position = new Vector3(0.38F * pixelPerfectScript.screenCamWidth, Main.bottomLimit * pixelPerfectScript.screenCamHeight);
		moreGames.transform.position = new Vector3(-0.31F * pixelPerfectScript.screenCamWidth, 0.38F * pixelPerfectScript.screenCamHeight);
	}
	
	private void closePanels()
	{
		this.mainPanel.SetActive(false);
		this.item1Panel.SetActive(false);
		this.item2Panel.SetActive(false);
		this.item3Panel.SetActive(false);
	}
	
	public void initMainPanel()
	{
		this.closePanels();
		this.mainPanel.SetActive(true);
	}
	
	public void initItem1Panel()
	{
		this.closePanels();
		this.item1Panel.SetActive(true);
	}
	
	public void initItem2Panel()
	{
		this.closePanels();
		this.item2Panel.SetActive(true);
	}
	
	public void initItem3Panel()
	{
		this.closePanels();
		this.item3Panel.SetActive(true);
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}

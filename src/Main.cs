using UnityEngine;

/// <summary>
/// Opens the screens: the splash, the main menu, the pet selection, then the care screens, dress
/// and result in the order of their ids.
/// </summary>
public class Main : MonoBehaviour
{
	public static Main instance;
	// charHandler and furScript read the picked pet from here; 1 until a pet is picked.
	public static int charID = 1;
	// The bottom row's height as a fraction of the camera height, below the centre.
	public static float bottomLimit = -0.4F;
	
	public splashHandler splash;
	public MainMenuScript mainMenu;
	public charSelectScript charSelect;
	public washScript wash;
	public showerScreenHandler shower;
	public dryingScript drying;
	public brushScript brush;
	public eatScript eat;
	public buffScript buff;
	public tickleScript tickle;
	public kissScript kiss;
	public sickScript sick;
	public dressScript dress;
	public resultScreenScript result;
	public GameObject pet;
	public GameObject _interface;
	
	private static string[] screenNames = { "Wash", "Shower", "Drying", "Brush", "", "Eat", "Buff", "Tickle", "Kiss", "Sick", "Dress", "Result" };
	private int[] screenIDs = { 0, 1, 2, 3, 5, 6, 7, 8, 9, 10, 11 };
	private MonoBehaviour[] screens;
	private int current = -1;
	private bool splashOpened;
	
	// Use this for initialization
	void Start()
	{
		Main.instance = this;
		this.screens = new MonoBehaviour[] { wash, shower, drying, brush, eat, buff, tickle, kiss, sick, dress, result };
	}
	
	// Update is called once per frame
	void Update()
	{
		// The screens hide themselves in their own Start, so the splash opens in the first Update.
		if (!this.splashOpened)
		{
			this.splashOpened = true;
			this.splash.init();
		}
	}
	
	public static string getScreenName(int screenID)
	{
		return screenNames[screenID];
	}
	
	public void initMainMenu()
	{
		this.closeScreens();
		this.mainMenu.gameObject.SetActive(true);
		this.mainMenu.init();
	}
	
	public void initCharSelect()
	{
		this.closeScreens();
		this.charSelect.gameObject.SetActive(true);
		this.charSelect.init();
	}
	
	public void initGame()
	{
		this.closeScreens();
		this.pet.SetActive(true);
		this.openScreen(0);
	}
	
	public void nextScreen()
	{
		int next = this.current + 1;
		this.endScreen();
		this.openScreen(next);
	}
	
	private void openScreen(int index)
	{
		this.current = index;
		GameObject screen = this.screens[index].gameObject;
		// The shared interface is the care screens' (ids below 10); dress and result have their own buttons.
		this._interface.SetActive(this.screenIDs[index] < 10);
		screen.SetActive(true);
		screen.SendMessage("init");
		generalFunction.screenStarted(screen, this.screenIDs[index]);
	}
	
	private void endScreen()
	{
		if (this.current >= 0)
		{
			GameObject screen = this.screens[this.current].gameObject;
			generalFunction.screenEnded(screen, this.screenIDs[this.current]);
			screen.SetActive(false);
			this.current = -1;
		}
	}
	
	private void closeScreens()
	{
		this.endScreen();
		this.splash.gameObject.SetActive(false);
		this.mainMenu.gameObject.SetActive(false);
		this.charSelect.gameObject.SetActive(false);
		this.pet.SetActive(false);
		this._interface.SetActive(false);
	}
}

// The host: builds the game's scene as the Unity scene would (placeholder art: sprite and clip
// names only), plays its frames and turns typed commands into touches.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Scene
{
	/// <summary>
	/// Each build method fills this Main's screen fields, and the buttons call its screen switches:
	/// nextScreen, initCharSelect and initMainMenu.
	/// </summary>
	public Main main;
	GameObject camera;
	GameObject particle;
	GameObject spark;
	GameObject fur;
	GameObject kissMark;
	/// <summary>
	/// The shared progress bar's animator; every care screen gets this same animator as its
	/// progressBar.
	/// </summary>
	tk2dSpriteAnimator bar;
	/// <summary>
	/// The shared interface's layout, given to every care screen as _interface.
	/// </summary>
	interfaceLayout shared;
	/// <summary>
	/// The pet's head, kept so the eat screen can be handed the same object.
	/// </summary>
	GameObject head;

	public Scene()
	{
		// A new scene is a fresh start of the game, also when a test builds another in the same process.
		Frames.Reset();
		// Static fields outlive a Scene, so these go back to their starting values: the first pet,
		// the guide shown and the idle action.
		Main.charID = 1;
		MainMenuScript.showGuide = true;
		charHandler.nextActionStatic = "idle";
		
		this.camera = obj("camera", null, 0, 0);
		add<Camera>(this.camera);
		add<tk2dCamera>(this.camera);
		add<pixelPerfectScript>(obj("pixelPerfect", null, 0, 0));
		this.buildSounds();
		// Prefabs come first because buildInterface hands particle and spark to the bar, and
		// buildCareScreens hands fur and kissMark to the brush and kiss screens.
		this.buildPrefabs();
		
		// Main must exist before the builders below, since they write into its fields; buildPet
		// must run before buildCareScreens, buildDress and buildResult, which read this.head and
		// the pet's dressUnitScript.
		this.main = add<Main>(obj("main", null, 0, 0));
		this.buildInterface();
		this.buildPet();
		this.buildSplash();
		this.buildMenu();
		this.buildCharSelect();
		this.buildCareScreens();
		this.buildDress();
		this.buildResult();
		// One frame runs Start for each active script, then each Update, so Main's first Update
		// opens the splash before the first command is read; scripts under the inactive interface
		// and pet don't start yet.
		Frames.Play(1);
	}

	static GameObject obj(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		// With a null parent the local position is the world position.
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	static T add<T>(GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	static tk2dSprite sprite(GameObject go, params string[] names)
	{
		tk2dSprite s = add<tk2dSprite>(go);
		s.collection.names.AddRange(names);
		// The names become the collection's entries in the order given, and entry 0 is shown
		// first.
		s.SetSprite(0);
		return s;
	}

	static GameObject shown(string name, GameObject parent, float x, float y, params string[] names)
	{
		GameObject go = obj(name, parent, x, y);
		// With no sprite names, the object's own name is its one sprite; children passes its base
		// name, so bubble1 to bubble7 all show bubble.
		sprite(go, names.Length > 0 ? names : new string[] { name });
		return go;
	}

	static tk2dSpriteAnimator animator(GameObject go, params tk2dSpriteAnimationClip[] clips)
	{
		tk2dSpriteAnimator a = add<tk2dSpriteAnimator>(go);
		a.clips.AddRange(clips);
		return a;
	}

	static tk2dSpriteAnimationClip clip(string name, int frames, float fps, bool loop)
	{
		return new tk2dSpriteAnimationClip(name, frames, fps, loop);
	}

	static GameObject button(string name, GameObject parent, float x, float y, Action onClick)
	{
		GameObject go = shown(name, parent, x, y);
		// The click ignores sender and arguments; tap calls OnClick directly, so the button's
		// position only sets the touch point.
		add<AVtk2dButton>(go).OnClick = (sender, e) => onClick();
		return go;
	}

	static Animation animation(GameObject go, string name, float length, bool loop, string endEvent)
	{
		// An existing Animation is reused, so a panel's enter and out clips share one component.
		Animation a = go.GetComponent<Animation>() ?? add<Animation>(go);
		AnimationClip c = new AnimationClip { length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Once };
		if (endEvent != null)
		{
			// The end event sits at the clip's full length, so it is sent when a clip that plays
			// once finishes: destroy on the kiss mark and closeAdvEvent on a panel's out clip.
			c.AddEvent(new AnimationEvent { time = length, functionName = endEvent });
		}
		a.AddClip(c, name);
		return a;
	}

	/// <summary>A drag item; pressing it calls press (the screen's startDrag).</summary>
	static draggerUtil dragger(string name, GameObject parent, float x, float y, collisionArea area, Action press, params string[] sprites)
	{
		GameObject go = shown(name, parent, x, y, sprites);
		// A null press, as for the needle, leaves the item without a button, and drag then skips
		// the press.
		if (press != null)
		{
			add<AVtk2dButton>(go).OnClick = (sender, e) => press();
		}
		add<tk2dUIDragItem>(go);
		// Each drag item gets a looping one-second idle clip named after it, such as foam_idle.
		animation(go, name + "_idle", 1, true, null);
		draggerUtil d = add<draggerUtil>(go);
		d.testArea = area;
		return d;
	}

	/// <summary>Four marker points around x,y, given as offsets.</summary>
	public static collisionArea area(GameObject parent, float x, float y, params float[] offsets)
	{
		GameObject go = obj("area", parent, x, y);
		collisionArea a = add<collisionArea>(go);
		GameObject[] points = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Point i+1 takes offsets[2i] and offsets[2i+1], so fewer than eight offsets throws
			// IndexOutOfRangeException.
			points[i] = obj("point" + (i + 1), go, offsets[2 * i], offsets[2 * i + 1]);
		}
		a.point1 = points[0];
		a.point2 = points[1];
		a.point3 = points[2];
		a.point4 = points[3];
		return a;
	}

	static collisionArea bodyArea(GameObject parent)
	{
		// The points lie left (-0.5, 0), right (0.5, 0), top (0, 0.5) and bottom (0, -0.5) of the
		// parent's origin.
		return area(parent, 0, 0, -0.5F, 0, 0.5F, 0, 0, 0.5F, 0, -0.5F);
	}

	static GameObject[] children(string name, GameObject parent, int count, float x, float y, float dx)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			// Objects are spaced dx apart: with 7, -0.9 and 0.3, bubble1 stands at x -0.9 and
			// bubble7 at -0.9 + 6 × 0.3 = 0.9.
			list[i] = shown(name + (i + 1), parent, x + i * dx, y, name);
		}
		return list;
	}

	void buildSounds()
	{
		GameObject go = obj("sounds", null, 0, 0);
		soundHandler s = add<soundHandler>(go);
		// Every public AudioSource field of soundHandler gets its own child object named after the
		// field, so a new field of that type needs no change here.
		foreach (System.Reflection.FieldInfo f in typeof(soundHandler).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
		{
			f.SetValue(s, add<AudioSource>(obj(f.Name, go, 0, 0)));
		}
	}

	void buildPrefabs()
	{
		this.particle = shown("particle", null, 0, 0);
		add<particleScript>(this.particle).skin = this.particle.GetComponent<tk2dSprite>();
		this.spark = shown("spark", null, 0, 0);
		add<sparkScript>(this.spark).skin = this.spark.GetComponent<tk2dSprite>();
		this.fur = shown("fur", null, 0, 0);
		furScript f = add<furScript>(this.fur);
		f.skin = this.fur.GetComponent<tk2dSprite>();
		f.anim = animator(this.fur, clip("fur", 4, 0, false));
		this.kissMark = shown("kissMark", null, 0, 0);
		animation(this.kissMark, "kissMark", 1, false, "destroy");
		add<removeOnAnimComplete>(this.kissMark);
		foreach (GameObject prefab in new GameObject[] { this.particle, this.spark, this.fur, this.kissMark })
		{
			// Removed from the frame list together with their children, prefabs get no Start or
			// Update, and tap, drag and look never find them.
			Frames.MakePrefab(prefab);
		}
	}

	void buildInterface()
	{
		GameObject go = obj("interface", null, 0, 0);
		// Inactive until Main.openScreen shows it for a screen id below 10, so its scripts don't
		// start before then.
		go.SetActive(false);
		this.main._interface = go;
		this.shared = add<interfaceLayout>(go);
		this.shared.bar = obj("bar", go, 0, 0);
		// 40 frames at 20 fps make the bar clip two seconds long.
		this.bar = animator(this.shared.bar, clip("bar", 40, 20, false));
		barScript b = add<barScript>(this.shared.bar);
		b.anim = this.bar;
		b.particle = this.particle;
		b.spark = this.spark;
		this.shared.next = button("next", go, 0, 0, () => this.main.nextScreen());
		this.shared.moreGames = shown("moreGames", go, 0, 0);
		this.shared.mute = obj("mute", go, 0, 0);
		muteHandler m = add<muteHandler>(this.shared.mute);
		// The mute object has no sprite of its own, only the cross child that its muteHandler
		// holds.
		add<AVtk2dButton>(this.shared.mute).OnClick = (sender, e) => m.soundToggle();
		m.cross = shown("cross", this.shared.mute, 0, 0);
	}

	void buildPet()
	{
		GameObject go = obj("char", null, 0, 0);
		// The pet stays hidden until Main.initGame activates it.
		go.SetActive(false);
		this.main.pet = go;
		charHandler c = add<charHandler>(go);
		c.body = sprite(obj("body", go, 0, 0), "body1", "body2", "body3", "body4");
		c.tail = sprite(obj("tail", go, -0.7F, -0.3F), "tail1", "tail2", "tail3", "tail4");
		GameObject head = this.head = obj("head", go, 0, 0.9F);
		c.head = animator(head);
		// Four pets times five actions give 20 looping head clips named char<pet>_<action>, such
		// as char3_hungry.
		for (int i = 1; i <= 4; i++)
		{
			foreach (string action in new string[] { "idle", "happy", "sad", "hungry", "chomp" })
			{
				c.head.clips.Add(clip("char" + i + "_" + action, 4, 8, true));
			}
		}
		c.eyes = animator(obj("eyes", head, 0, 0.1F), clip("blink", 4, 4, true), clip("sad", 2, 2, true));
		
		dressUnitScript d = add<dressUnitScript>(go);
		d.item1_Parent = head;
		d.item2_Parent = head;
		// The hat and glasses hang on the head, the bow on the body, so they move with those
		// parts.
		d.item3_Parent = c.body.gameObject;
		d.item1_anim = animator(obj("hat", head, 0, 0.6F), clip("hats", 4, 0, false));
		d.item2_anim = animator(obj("glasses", head, 0, 0.1F), clip("glasses", 4, 0, false));
		d.item3_anim = animator(obj("bow", c.body.gameObject, 0, 0.4F), clip("bows", 4, 0, false));
		d.item1_anim.gameObject.SetActive(false);
		d.item2_anim.gameObject.SetActive(false);
		d.item3_anim.gameObject.SetActive(false);
	}

	void buildSplash()
	{
		GameObject go = obj("splash", null, 0, 0);
		splashHandler s = add<splashHandler>(go);
		s.main = this.main;
		// The splash sprite goes on the splash object itself, which stays active so its Start runs
		// in the first frame.
		s.skin = sprite(go, "splash");
		s.cam = this.camera.GetComponent<tk2dCamera>();
		this.main.splash = s;
	}

	void buildMenu()
	{
		GameObject go = obj("menu", null, 0, 0);
		MainMenuScript m = add<MainMenuScript>(go);
		this.main.mainMenu = m;
		m.playButton = button("play", go, 0, 0, () => this.main.initCharSelect());
		m.guide = shown("guide", go, 0.6F, 1.5F);
		GameObject note = obj("note", go, 0, 1.5F);
		notesHandler n = add<notesHandler>(note);
		n.skin = sprite(note, "note");
		add<AVtk2dButton>(note).OnClick = (sender, e) => n.noteStarted();
		
		// The popup is a root object of its own; the rate button looks up its popupScript on each
		// click.
		GameObject popup = this.buildPopup();
		button("rate", go, 1.5F, -3.2F, () => popup.GetComponent<popupScript>().initPopup());
		
		GameObject dialog = obj("houseAd", go, 0, -1.5F);
		YesNoDialogBox box = add<YesNoDialogBox>(dialog);
		// YesNoCallback receives the strings "true" and "false", not bools.
		button("yes", dialog, -0.5F, 0, () => box.YesNoCallback("true"));
		button("no", dialog, 0.5F, 0, () => box.YesNoCallback("false"));
		
		// One row of the more-games list, filled as the list fills it.
		GameObject row = obj("moreGamesRow", go, 0, 2.6F);
		moreGamesButScript r = add<moreGamesButScript>(row);
		r.title = "More Pets";
		r.description = "Another pet to care for";
		r.package = "com.example.morepets";
		// A file URL to icon.png in the program's directory.
		r.icon_url = "file://" + Path.Combine(AppContext.BaseDirectory, "icon.png");
		r.bg = add<tk2dTiledSprite>(row);
		r.button = add<AVtk2dButton>(row);
		r.button.OnClick = (sender, e) => r.getLink();
		r.titleTxt = add<tk2dTextMesh>(obj("title", row, 0, 0.2F));
		r.descTxt = add<tk2dTextMesh>(obj("description", row, 0, -0.2F));
		GameObject icon = obj("icon", row, -1.8F, 0);
		// The Renderer must exist before any icon loads, because imageLoader sets the texture
		// through GetComponent<Renderer>().
		add<Renderer>(icon);
		r.loader = add<imageLoader>(icon);
		r.updateDisplay(false);
		r.loadIcon();
	}

	GameObject buildPopup()
	{
		GameObject go = obj("popup", null, 0, 0);
		popupScript p = add<popupScript>(go);
		p.ratePanel = this.panel("ratePanel", go, false);
		// The rate panel is built with shouldClose false and the email panel with shouldClose
		// true; the buttons below call popupScript's methods directly.
		p.emailPanel = this.panel("emailPanel", go, true);
		button("rateNow", p.ratePanel, 0, 0.5F, p.doRate);
		button("email", p.ratePanel, 0, 0, p.emailPopup);
		button("later", p.ratePanel, 0, -0.5F, p.closeRate);
		button("send", p.emailPanel, 0, 0, p.doEmail);
		button("cancel", p.emailPanel, 0, -0.5F, p.cancelEmail);
		return go;
	}

	GameObject panel(string name, GameObject popup, bool shouldClose)
	{
		GameObject go = shown(name, popup, 0, 0);
		animation(go, "anim_rate_enter", 0.5F, false, null);
		// When the out clip ends, closeAdvEvent goes to the panel, whose popUpEvent knows the
		// popup root and the panel's shouldClose.
		animation(go, "anim_rate_out", 0.5F, false, "closeAdvEvent");
		popUpEvent e = add<popUpEvent>(go);
		e.mainPopup = popup;
		e.shouldClose = shouldClose;
		return go;
	}

	void buildCharSelect()
	{
		GameObject go = obj("charSelect", null, 0, 0);
		charSelectScript c = add<charSelectScript>(go);
		this.main.charSelect = c;
		c.playButton = button("start", go, 0, 0, c.initGame);
		c.selectMark = shown("mark", go, 0, 0);
		// The four pet buttons stand 1 unit apart, from x -1.5 to 1.5.
		c.char1 = button("pet1", go, -1.5F, 0, c.selectChar1);
		c.char2 = button("pet2", go, -0.5F, 0, c.selectChar2);
		c.char3 = button("pet3", go, 0.5F, 0, c.selectChar3);
		c.char4 = button("pet4", go, 1.5F, 0, c.selectChar4);
	}

	void buildCareScreens()
	{
		GameObject go = obj("washScreen", null, 0, 0);
		washScript w = add<washScript>(go);
		this.main.wash = w;
		w.foam = dragger("foam", go, 1.5F, -2.8F, bodyArea(go), w.startDragFoam);
		GameObject[] bubbles = children("bubble", go, 7, -0.9F, 0.3F, 0.3F);
		foreach (GameObject bubble in bubbles)
		{
			// Only the wash screen's bubbles get a looping clip and an animTimeRandomizer; the
			// shower's bubbles don't.
			animTimeRandomizer r = add<animTimeRandomizer>(bubble);
			r.anim = animation(bubble, "bubble", 1, true, null);
			r.clipName = "bubble";
		}
		w.bubble1 = bubbles[0]; w.bubble2 = bubbles[1]; w.bubble3 = bubbles[2]; w.bubble4 = bubbles[3];
		w.bubble5 = bubbles[4]; w.bubble6 = bubbles[5]; w.bubble7 = bubbles[6];
		w.dirt = sprite(obj("dirt", go, 0, 0), "dirt");
		// All care screens share one bar and one interface, so progress shows on the same objects
		// on every screen.
		w.progressBar = this.bar;
		w._interface = this.shared;
		
		go = obj("showerScreen", null, 0, 0);
		showerScreenHandler s = add<showerScreenHandler>(go);
		this.main.shower = s;
		s.shower = dragger("shower", go, 1.5F, 2.5F, bodyArea(go), s.startDrag);
		// The water is a child of the shower item, so it moves with it during a drag.
		s.showerClip = animator(obj("water", s.shower.gameObject, 0, -0.5F), clip("water", 8, 12, true));
		bubbles = children("bubble", go, 7, -0.9F, 0.3F, 0.3F);
		s.bubble1 = bubbles[0]; s.bubble2 = bubbles[1]; s.bubble3 = bubbles[2]; s.bubble4 = bubbles[3];
		s.bubble5 = bubbles[4]; s.bubble6 = bubbles[5]; s.bubble7 = bubbles[6];
		GameObject[] drips = children("drip", go, 5, -0.8F, -0.6F, 0.4F);
		s.drip1 = drips[0]; s.drip2 = drips[1]; s.drip3 = drips[2]; s.drip4 = drips[3]; s.drip5 = drips[4];
		s.progressBar = this.bar;
		s._interface = this.shared;
		
		go = obj("dryingScreen", null, 0, 0);
		dryingScript d = add<dryingScript>(go);
		this.main.drying = d;
		d.towel = dragger("towel", go, 1.5F, -2.8F, bodyArea(go), d.startDrag);
		drips = children("drip", go, 5, -0.8F, -0.6F, 0.4F);
		d.drip1 = drips[0]; d.drip2 = drips[1]; d.drip3 = drips[2]; d.drip4 = drips[3]; d.drip5 = drips[4];
		d.progressBar = this.bar;
		d._interface = this.shared;
		
		go = obj("brushScreen", null, 0, 0);
		brushScript b = add<brushScript>(go);
		this.main.brush = b;
		b.brush = dragger("brush", go, 1.5F, -2.8F, bodyArea(go), b.startDrag);
		b.fur = this.fur;
		b.progressBar = this.bar;
		b._interface = this.shared;
		
		go = obj("eatScreen", null, 0, 0);
		eatScript e = add<eatScript>(go);
		this.main.eat = e;
		// The mouth is centred at (0, 1), with points 0.2 to each side and 0.1 above and below;
		// both foods use it.
		collisionArea mouth = area(go, 0, 1, -0.2F, 0, 0.2F, 0, 0, 0.1F, 0, -0.1F);
		// Each food has two entries, meat at 0 and bone at 1.
		e.food1 = dragger("food1", go, -1.2F, -2.8F, mouth, e.startDrag, "meat", "bone");
		e.food2 = dragger("food2", go, 1.2F, -2.8F, mouth, e.startDrag, "meat", "bone");
		e.food1Sprite = e.food1.GetComponent<tk2dSprite>();
		e.food2Sprite = e.food2.GetComponent<tk2dSprite>();
		e.head = this.head;
		e.progressBar = this.bar;
		e._interface = this.shared;
		
		go = obj("buffScreen", null, 0, 0);
		buffScript f = add<buffScript>(go);
		this.main.buff = f;
		// The buff towel's area is wider than bodyArea: 0.8 to each side and 0.5 above and below.
		f.towel = dragger("towel", go, 1.5F, -2.8F, area(go, 0, 0, -0.8F, 0, 0.8F, 0, 0, 0.5F, 0, -0.5F), f.startDrag);
		f.leftArrow = shown("leftArrow", go, -0.8F, 0.5F);
		f.rightArrow = shown("rightArrow", go, 0.8F, 0.5F);
		f.checkLeft = shown("checkLeft", go, -0.8F, 0.5F);
		f.checkRight = shown("checkRight", go, 0.8F, 0.5F);
		f.progressBar = this.bar;
		f._interface = this.shared;
		
		go = obj("tickleScreen", null, 0, 0);
		tickleScript t = add<tickleScript>(go);
		this.main.tickle = t;
		t.hand = dragger("hand", go, 1.5F, -2.8F, bodyArea(go), t.startDrag);
		t.progressBar = this.bar;
		t._interface = this.shared;
		
		go = obj("kissScreen", null, 0, 0);
		kissScript k = add<kissScript>(go);
		this.main.kiss = k;
		button("pet", go, 0, 0.6F, k.addKiss);
		k.tapHand = shown("tapHand", go, 0.4F, 0.2F);
		k.kissObj = this.kissMark;
		k.cam = this.camera.GetComponent<tk2dCamera>();
		k.progressBar = this.bar;
		k._interface = this.shared;
		
		go = obj("sickScreen", null, 0, 0);
		sickScript s2 = add<sickScript>(go);
		this.main.sick = s2;
		button("needleBox", go, 1.5F, -2.8F, s2.showNeedle);
		// The needle has no press action, and its test area is centred at (0.6, -0.4), where the
		// guide also stands.
		s2.needle = dragger("needle", go, 1.5F, -1.8F, area(go, 0.6F, -0.4F, 0, 0, 0.1F, 0, -0.1F, 0, 0, 0.1F), null);
		// The inject clip plays on the needle itself: 10 frames at 20 fps, half a second.
		s2.needleAnim = animator(s2.needle.gameObject, clip("inject", 10, 20, false));
		s2.guide = shown("guide", go, 0.6F, -0.4F);
		s2.progressBar = this.bar;
		s2._interface = this.shared;
	}

	void buildDress()
	{
		GameObject go = obj("dressScreen", null, 0, 0);
		dressScript d = add<dressScript>(go);
		this.main.dress = d;
		d.dress = this.main.pet.GetComponent<dressUnitScript>();
		d.mainPanel = shown("mainPanel", go, 0, 0);
		d.item1Panel = shown("item1Panel", go, 0, 0);
		d.item2Panel = shown("item2Panel", go, 0, 0);
		d.item3Panel = shown("item3Panel", go, 0, 0);
		GameObject[] panels = { d.item1Panel, d.item2Panel, d.item3Panel };
		for (int i = 1; i <= 3; i++)
		{
			// The name is built before the lambda because the lambda would capture the for
			// variable i, which has reached 4 by the time any button is clicked.
			string open = "initItem" + i + "Panel";
			// For i = 2 the button stands at y 1 - 2 × 0.8 = -0.6 and sends initItem2Panel to the
			// dress screen.
			button("panel" + i, d.mainPanel, 0, 1 - i * 0.8F, () => d.gameObject.SendMessage(open));
			button("back", panels[i - 1], 0, -2, d.initMainPanel);
			for (int k = 1; k <= 4; k++)
			{
				string use = "useitem" + i + "_" + k;
				// Item buttons stand at y 0.6, 0, -0.6 and -1.2 for k = 1 to 4; useitem2_3, for
				// example, goes to the pet's object, where dressUnitScript sits.
				button("item" + i + "_" + k, panels[i - 1], 0, 1.2F - k * 0.6F, () => d.dress.gameObject.SendMessage(use));
			}
		}
		// Dress has its own next button because Main hides the shared interface for screen ids of
		// 10 and up.
		d.next = button("next", go, 0, 0, () => this.main.nextScreen());
		d.moreGames = shown("moreGames", go, 0, 0);
	}

	void buildResult()
	{
		GameObject go = obj("resultScreen", null, 0, 0);
		resultScreenScript r = add<resultScreenScript>(go);
		this.main.result = r;
		r.dress = this.main.pet.GetComponent<dressUnitScript>();
		// Here _interface is a plain parent for the result's own buttons, not the care screens'
		// interfaceLayout.
		r._interface = obj("buttons", go, 0, 0);
		r.menuBut = button("menu", r._interface, 0, 0, () => this.main.initMainMenu());
		r.saveBut = button("photo", r._interface, 0, 0, r.takePicture);
		r.moreGames = shown("moreGames", r._interface, 0, 0);
		r.selrimex = shown("frame", go, 0, 0);
		r.cameraFlash = sprite(obj("flash", go, 0, 0), "flash");
		r.advert1 = add<advertScript>(shown("advert1", go, -1.5F, -2.2F, "advert"));
		r.advert2 = add<advertScript>(shown("advert2", go, 0, -2.2F, "advert"));
		r.advert3 = add<advertScript>(shown("advert3", go, 1.5F, -2.2F, "advert"));
	}

	/// <summary>The shown object NAME that has a T, or null.</summary>
	public GameObject find<T>(string name) where T : class
	{
		// Prefabs are never in Frames.All, and activeInHierarchy skips hidden screens; the drying
		// and buff screens both have a towel, and the first shown one in creation order is taken.
		return Frames.All.FirstOrDefault(go => go.name == name && go.activeInHierarchy && go.GetComponent<T>() != null);
	}

	/// <summary>Runs one command: tap NAME, drag NAME X Y FRAMES, wait FRAMES or look.</summary>
	public void run(string line)
	{
		// Words are split on spaces with empty entries dropped, so a blank line does nothing, and
		// extra words after a command are ignored.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		try
		{
			this.command(words);
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Console.WriteLine("bad command: " + line);
		}
	}

	void command(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				this.tap(words[1]);
				break;
			case "drag":
				this.drag(words[1], number(words[2]), number(words[3]), int.Parse(words[4]));
				break;
			case "wait":
				Frames.Play(int.Parse(words[1]));
				break;
			case "look":
				this.look();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static float number(string word)
	{
		// The invariant culture makes "1.5" read as one and a half whatever the machine's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>Touches the shown object NAME where it stands, then plays one frame.</summary>
	public void tap(string name)
	{
		GameObject go = this.find<AVtk2dButton>(name);
		if (go == null)
		{
			Console.WriteLine("unknown: " + name);
			return;
		}
		// The touch point is set first, then OnClick runs right away, outside any frame; release
		// then plays one frame with the mouse up.
		this.touch(go.transform.position);
		go.GetComponent<AVtk2dButton>().OnClick(go, EventArgs.Empty);
		release();
	}

	/// <summary>Presses the drag item, rubs it around x,y for the frames, and releases it there.</summary>
	public void drag(string name, float x, float y, int frames)
	{
		GameObject go = this.find<tk2dUIDragItem>(name);
		// A drag item that is disabled is reported as unknown, the same as a missing one.
		if (go == null || !go.GetComponent<tk2dUIDragItem>().enabled)
		{
			Console.WriteLine("unknown: " + name);
			return;
		}
		AVtk2dButton press = go.GetComponent<AVtk2dButton>();
		if (press != null)
		{
			// The press runs first, so the screen's startDrag happens before the item moves.
			press.OnClick(go, EventArgs.Empty);
		}
		for (int i = 0; i < frames; i++)
		{
			// The item and the touch point move together, 0.1 to each side in turn: 3 frames at x
			// 1 give 1.1, 0.9 and 1.1, then the release puts it at 1.0.
			go.transform.position = this.touch(new Vector3(x + (i % 2 == 0 ? 0.1F : -0.1F), y));
			Frames.Play(1);
		}
		go.transform.position = this.touch(new Vector3(x, y));
		release();
	}

	Vector3 touch(Vector3 world)
	{
		// 100 pixels per world unit, measured from the screen centre: with a width of 800 and a
		// height of 600, the point (1.5, -2) becomes (550, 100).
		Input.mousePosition = new Vector3(world.x * 100 + Screen.currentResolution.width / 2, world.y * 100 + Screen.currentResolution.height / 2);
		return world;
	}

	static void release()
	{
		// mouseUp is true for exactly one frame, so the release shows in that frame only.
		Input.mouseUp = true;
		Frames.Play(1);
		Input.mouseUp = false;
	}

	/// <summary>Prints each shown object with its position and what it shows.</summary>
	public void look()
	{
		foreach (GameObject go in Frames.All.Where(go => go.activeInHierarchy))
		{
			string line = string.Empty;
			tk2dSprite s = go.GetComponent<tk2dSprite>();
			if (s != null)
			{
				// Alpha is printed only below 1, with two decimals.
				line += " sprite=" + s.spriteName + (s.color.a < 1 ? " alpha=" + s.color.a.ToString("0.00", CultureInfo.InvariantCulture) : "");
			}
			tk2dSpriteAnimator a = go.GetComponent<tk2dSpriteAnimator>();
			if (a != null && a.CurrentClip != null)
			{
				line += " clip=" + a.CurrentClip.name + " frame=" + a.CurrentFrame;
			}
			tk2dTextMesh t = go.GetComponent<tk2dTextMesh>();
			if (t != null)
			{
				line += " text=\"" + t.text + "\"";
			}
			Renderer r = go.GetComponent<Renderer>();
			if (r != null && r.material.mainTexture != null)
			{
				// A texture shows only once an icon has been assigned, such as by imageLoader.
				line += " texture=" + r.material.mainTexture.name;
			}
			// Objects with no sprite, clip, text or texture are not printed.
			if (line.Length > 0)
			{
				Console.WriteLine(go.name + " " + go.transform.position + line);
			}
		}
	}
}

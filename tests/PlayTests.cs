// One test for each thing the game does, played through the host's scene as a player would.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Counts whole lines equal to line, allowing a trailing \r; Multiline lets ^ and $ match at
	/// each line break, so "sound: bubble" is not counted inside "sound: bubbles".
	/// </summary>
	static int times(string output, string line)
	{
		return Regex.Matches(output, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
	}

	[Fact]
	public void startOpensTheSplashThenTheMenuAfterSevenSeconds()
	{
		Game g = new Game();
		Assert.Contains("banner: BannerAdSlot_1", g.all);
		// 4.8 by 8 is the stub screen's 480 by 800 pixels at the 100 pixels a unit that the
		// stubbed cameras use.
		Assert.Equal(4.8F, pixelPerfectScript.screenCamWidth);
		Assert.Equal(8F, pixelPerfectScript.screenCamHeight);
		Assert.Equal("(0.00, 0.00) sprite=splash", g.shows("splash"));
		// The waits bracket the moment the splash must go: still shown after 415, gone ten steps
		// later.
		g.run("wait 415");
		Assert.NotNull(g.shows("splash"));
		g.run("wait 10");
		Assert.Null(g.shows("splash"));
		Assert.Equal("(0.00, -3.20) sprite=play", g.shows("play"));
	}

	[Fact]
	public void menuGuideShowsUntilANoteStartsAndTheNoteFades()
	{
		Game g = new Game();
		g.run("wait 430");
		Assert.NotNull(g.shows("guide"));
		// The note is present but transparent until tapped.
		Assert.Contains("alpha=0.00", g.shows("note"));
		g.run("tap note");
		Assert.Null(g.shows("guide"));
		Assert.Equal("(0.00, 1.50) sprite=note alpha=0.90", g.shows("note"));
		g.run("wait 60");
		Assert.Contains("alpha=0.00", g.shows("note"));
		g.run("tap play");
		Assert.Null(g.shows("play"));
		Assert.NotNull(g.shows("pet1"));
	}

	[Fact]
	public void petSelectionLastPickWinsAndStartBeginsTheCare()
	{
		Game g = new Game();
		g.run("wait 430", "tap play");
		// Neither start nor the pick mark shows before a pet is picked.
		Assert.Null(g.shows("start"));
		Assert.Null(g.shows("mark"));
		g.run("tap pet3", "tap pet2");
		Assert.Equal("(-0.50, 0.00) sprite=mark", g.shows("mark"));
		Assert.NotNull(g.shows("start"));
		// run returns only what this tap printed, so the Wash analytics line must come from
		// starting the care itself.
		Assert.Contains("analytics: Wash", g.run("tap start"));
		Assert.Null(g.shows("pet1"));
		Assert.Equal("(0.00, 0.00) sprite=body2", g.shows("body"));
	}

	[Fact]
	public void petFollowsThePickAndItsMood()
	{
		Game g = new Game();
		g.reach(0, "pet4");
		// pet4 picks the sprite and clips numbered 4; the default pick in reach is pet2.
		Assert.Equal("(-0.70, -0.30) sprite=tail4", g.shows("tail"));
		Assert.Contains("clip=char4_idle", g.shows("head"));
		Assert.Contains("clip=blink", g.shows("eyes"));
		// Completing the first screen switches the head to the happy clip and removes the blinking
		// eyes.
		g.run(Game.completions[0]);
		Assert.Contains("clip=char4_happy", g.shows("head"));
		Assert.Null(g.shows("eyes"));
	}

	/// <summary>
	/// index is the care screen reached and completed; shownAfter must appear in the look taken
	/// right after completion; hiddenAfter must have no line of its own in that look. null skips
	/// either check.
	/// </summary>
	[Theory]
	[InlineData(0, "dirt (0.00, 0.00) sprite=dirt alpha=0.00", null)]
	[InlineData(1, "drip5 ", "bubble7")]
	[InlineData(2, null, "drip5")]
	[InlineData(3, "fur ", null)]
	[InlineData(4, "food1 (0.00, -2.80) sprite=bone", null)]
	[InlineData(5, "checkRight ", "rightArrow")]
	[InlineData(6, null, null)]
	[InlineData(7, "kissMark ", "tapHand")]
	[InlineData(8, null, "needle")]
	public void careScreenFillsItsBarShowsNextAndMakesThePetHappy(int index, string shownAfter, string hiddenAfter)
	{
		Game g = new Game();
		g.reach(index);
		Assert.Contains("clip=bar frame=0", g.shows("bar"));
		Assert.Null(g.shows("next"));
		// The look is taken between two runs of the same completion, so it shows the state just
		// after the first.
		string output = g.run(Game.completions[index]);
		string look = g.run("look");
		// Repeating the completion must not replay the sounds: each is counted once over both
		// runs, and the bar stays at its last frame, 39.
		output += g.run(Game.completions[index]);
		Assert.Equal(1, times(output, "sound: petHappy"));
		Assert.Equal(1, times(output, "sound: chime"));
		Assert.Contains("clip=bar frame=39", g.shows("bar"));
		Assert.NotNull(g.shows("next"));
		Assert.Contains("_happy", g.shows("head"));
		if (shownAfter != null)
		{
			Assert.Contains(shownAfter, look);
		}
		if (hiddenAfter != null)
		{
			// A newline is prefixed to both strings so that a name on the first line also counts
			// as a line start, and the trailing space keeps "drip5" from matching a longer name
			// such as "drip50".
			Assert.DoesNotContain("\n" + hiddenAfter + " ", "\n" + look);
		}
	}

	[Fact]
	public void brushingThrowsFurInThePetsColourThatFadesAway()
	{
		Game g = new Game();
		g.reach(3, "pet3");
		g.run("drag brush 0.5 0 30");
		string look = g.run("look");
		string[] fur = look.Split('\n').Where(l => l.StartsWith("fur ")).ToArray();
		// Frame 2 of the fur clip is what pet3 is expected to throw; after 60 more steps no fur
		// line is left.
		Assert.Contains("clip=fur frame=2", fur[0]);
		g.run("wait 60");
		Assert.Equal(0, g.count("fur"));
	}

	[Fact]
	public void feedingHalfBarChewingThenHungryAgain()
	{
		Game g = new Game();
		g.reach(4);
		Assert.Contains("clip=char2_hungry", g.shows("head"));
		// Dragging the food downward does not feed: it stays meat and the bar stays at 0.
		g.run("drag food1 0 -1 3");
		Assert.Contains("sprite=meat", g.shows("food1"));
		Assert.Contains("clip=bar frame=0", g.shows("bar"));
		Assert.Contains("sound: chomp", g.run("drag food1 0 1 3", "wait 1"));
		Assert.Contains("sprite=bone", g.shows("food1"));
		Assert.Contains("clip=bar frame=20", g.shows("bar"));
		Assert.Contains("clip=char2_chomp", g.shows("head"));
		// Dropped while the pet still chews food1, food2 stays meat, so the bar stays at half
		// (frame 20) and next stays hidden after the pet turns hungry again.
		g.run("drag food2 0 1 3");
		Assert.Contains("sprite=meat", g.shows("food2"));
		g.run("wait 150");
		Assert.Contains("clip=char2_hungry", g.shows("head"));
		Assert.Null(g.shows("next"));
	}

	[Fact]
	public void buffingCountsEachSideOnItsOwn()
	{
		Game g = new Game();
		g.reach(5);
		// A vertical rub counts for neither side.
		g.run("drag towel 0 0.5 52");
		Assert.Contains("clip=bar frame=0", g.shows("bar"));
		// Rubbing the left side alone ticks only its check and fills half the bar.
		g.run("drag towel -0.8 0 60");
		Assert.NotNull(g.shows("checkLeft"));
		Assert.Null(g.shows("leftArrow"));
		Assert.Null(g.shows("checkRight"));
		Assert.Contains("clip=bar frame=20", g.shows("bar"));
		Assert.Null(g.shows("next"));
	}

	[Fact]
	public void kissesLeaveMarksWhereTouched()
	{
		Game g = new Game();
		g.reach(7);
		g.run("tap pet");
		// The mark lands where the pet was tapped and the hand hint stays until a second tap.
		Assert.Equal("(0.00, 0.60) sprite=kissMark", g.shows("kissMark"));
		Assert.NotNull(g.shows("tapHand"));
		Assert.Contains("clip=char2_happy", g.shows("head"));
		g.run("tap pet");
		Assert.Null(g.shows("tapHand"));
		g.run("wait 60");
		Assert.Equal(0, g.count("kissMark"));
		Assert.Contains("clip=char2_idle", g.shows("head"));
		// With the two earlier taps that makes 29 in all, one short of the 30 in the completion,
		// so the bar stops at frame 37 rather than 39.
		g.run(Enumerable.Repeat("tap pet", 27).ToArray());
		Assert.Contains("clip=bar frame=37", g.shows("bar"));
	}

	[Fact]
	public void theShotWaitsForTheNeedleInTheAreaWithSadSounds()
	{
		Game g = new Game();
		g.reach(8);
		Assert.Contains("clip=char2_sad", g.shows("head"));
		Assert.Contains("clip=sad", g.shows("eyes"));
		Assert.Null(g.shows("needle"));
		Assert.Contains("sound: petSad", g.run("wait 100"));
		// Dropping the needle far below the area leaves the bar at 0.
		g.run("tap needleBox", "drag needle 0 -3 2", "wait 60");
		Assert.Contains("clip=bar frame=0", g.shows("bar"));
		// Inside the area the needle plays its inject clip, and the sad sound must not repeat
		// during the next 200 steps.
		g.run("drag needle 0.6 -0.4 2", "wait 10");
		Assert.Contains("clip=inject", g.shows("needle"));
		Assert.DoesNotContain("petSad", g.run("wait 200"));
	}

	[Fact]
	public void nextOpensEachScreenInOrderWithAnalytics()
	{
		Game g = new Game();
		g.reach(9);
		g.run("tap next");
		string[] screens = Regex.Matches(g.all, "analytics: (\\w+)").Select(m => m.Groups[1].Value).ToArray();
		// Analytics names are collected from everything printed, so this order covers the whole
		// round from start to the result screen.
		Assert.Equal(new[] { "Wash", "Shower", "Drying", "Brush", "Eat", "Buff", "Tickle", "Kiss", "Sick", "Dress", "Result" }, screens);
		Assert.NotNull(g.shows("photo"));
		Assert.Null(g.shows("bar"));
	}

	[Fact]
	public void dressShowsOnePanelAtATimeAndItemsToggle()
	{
		Game g = new Game();
		g.reach(9);
		Assert.NotNull(g.shows("mainPanel"));
		Assert.Null(g.shows("item2Panel"));
		g.run("tap panel2");
		Assert.Null(g.shows("mainPanel"));
		g.run("tap item2_3");
		Assert.Contains("clip=glasses frame=2", g.shows("glasses"));
		// A second tap on the same item takes it off again.
		g.run("tap item2_3");
		Assert.Null(g.shows("glasses"));
		g.run("tap item2_1", "tap back");
		Assert.NotNull(g.shows("mainPanel"));
		g.run("tap next", "tap menu");
		// After going back to the menu and round again, the dress screen starts without the
		// glasses.
		g.reach(9);
		Assert.Null(g.shows("glasses"));
	}

	[Fact]
	public void resultShowsTheDressTakesThePhotoAndGoesBackToTheMenu()
	{
		Game g = new Game();
		g.reach(9);
		g.run("tap panel1", "tap item1_2", "tap next");
		Assert.Contains("clip=hats frame=1", g.shows("hat"));
		// Game turns the house ads off, so the result screen shows no advert slot.
		Assert.Null(g.shows("advert1"));
		// Menu and flash are hidden while the picture is taken; the stub writes the file at the
		// end of the frame.
		g.run("tap photo");
		Assert.Null(g.shows("menu"));
		Assert.Null(g.shows("flash"));
		// Single fails if the folder holds anything but the one picture, whose name must match the
		// timestamp pattern.
		string picture = Directory.GetFiles(Application.persistentDataPath).Single();
		Assert.Matches("Pic_\\d+_\\d+_\\d+-\\d+_\\d+_\\d+\\.jpg$", picture);
		Assert.Contains("sound: cameraSnap", g.run("wait 1"));
		Assert.Contains("sprite=flash", g.shows("flash"));
		Assert.NotNull(g.shows("menu"));
		// Within three more steps the picture is moved into the gallery folder and reported by
		// file name.
		string output = g.run("wait 3");
		string moved = Path.Combine(AVAndroidInterface.getGaleryUrl(), Path.GetFileName(picture));
		Assert.True(File.Exists(moved));
		Assert.Contains("gallery: " + Path.GetFileName(picture), output);
		g.run("wait 30");
		Assert.Null(g.shows("flash"));
		g.run("tap menu");
		Assert.NotNull(g.shows("play"));
		Assert.Null(g.shows("body"));
	}

	[Fact]
	public void progressBarThrowsParticlesAsItFillsAndSparksWhileFull()
	{
		Game g = new Game();
		g.reach(0);
		g.run("drag foam 0.5 0 8");
		Assert.Equal("(-2.35, 3.92) clip=bar frame=1", g.shows("bar"));
		Assert.Equal("(-2.09, 3.62) sprite=particle", g.shows("particle"));
		g.run("drag foam 0.5 0 30");
		Assert.NotEqual(0, g.count("particle"));
		Assert.Equal(0, g.count("spark"));
		// Once the bar is full, particles stop and sparks appear; leaving the screen clears them
		// within 50 steps.
		g.run("drag foam 0.5 0 140", "wait 30");
		Assert.Equal(0, g.count("particle"));
		Assert.NotEqual(0, g.count("spark"));
		g.run("tap next", "wait 50");
		Assert.Equal(0, g.count("spark"));
	}

	[Fact]
	public void muteTurnsTheSoundOffAndOn()
	{
		Game g = new Game();
		g.reach(0);
		Assert.Null(g.shows("cross"));
		g.run("tap mute");
		// AudioListener.volume is static and shared between tests; tapping twice puts it back to
		// 1, and tests run one at a time by the assembly attribute in Game.cs.
		Assert.Equal(0, AudioListener.volume);
		Assert.NotNull(g.shows("cross"));
		g.run("tap mute");
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(g.shows("cross"));
	}

	[Fact]
	public void waterFadesEachFrameAndComesBackWhileShowering()
	{
		Game g = new Game();
		g.reach(1);
		AudioSource water = soundHandler.myInstance.water;
		float before = water.volume;
		g.run("wait 10");
		// The volume falls by a factor of 0.9 a step: after 10 steps it is before times about
		// 0.349, compared to 4 decimals.
		Assert.Equal(before * (float)System.Math.Pow(0.9, 10), water.volume, 4);
		g.run("drag shower 0.5 0 5");
		Assert.True(water.volume >= 0.9F);
		Assert.Equal(1, soundHandler.myInstance.button.volume);
	}

	[Fact]
	public void ratePopupOpensTheStoreOrAMailAndClosesAfterItsAnimation()
	{
		Game g = new Game();
		g.run("wait 430", "tap rate");
		// The store link opens at once but the panel stays until its closing animation has run.
		Assert.Contains("open: market://details?id=com.example.[GAME TITLE]#rate", g.run("tap rateNow"));
		Assert.NotNull(g.shows("ratePanel"));
		g.run("wait 30");
		Assert.Null(g.shows("ratePanel"));
		g.run("tap rate", "tap email", "wait 30");
		Assert.Null(g.shows("ratePanel"));
		Assert.Contains("open: mailto:support@studio.example?subject=What%20I%20think%20of%20%5BGAME%20NAME%5D&body=", g.run("tap send"));
		g.run("wait 30");
		Assert.Null(g.shows("emailPanel"));
		g.run("tap rate", "tap later", "wait 30");
		Assert.Null(g.shows("ratePanel"));
		g.run("tap rate", "tap email", "tap cancel", "wait 30");
		Assert.Null(g.shows("emailPanel"));
		// Once every popup has closed, the scene no longer knows the rateNow button and reports it
		// as unknown.
		Assert.Equal("unknown: rateNow", g.run("tap rateNow").Trim());
	}

	[Fact]
	public void moreGamesRowShowsItsTextsIconAndLink()
	{
		Game g = new Game();
		g.run("wait 430");
		Assert.Contains("sprite=menu-link-bg2", g.shows("moreGamesRow"));
		Assert.Contains("text=\"More Pets\"", g.shows("title"));
		Assert.Contains("texture=mid", g.shows("icon"));
		Assert.Contains("open: market://details?id=com.example.morepets", g.run("tap moreGamesRow"));
		g.scene.find<moreGamesButScript>("moreGamesRow").GetComponent<moreGamesButScript>().updateDisplay(true);
		Assert.Contains("sprite=menu-link-bg1", g.shows("moreGamesRow"));
	}

	[Fact]
	public void houseAdYesOpensTheShownGameAndMovesOn()
	{
		Game g = new Game();
		string[] ids = { "com.calrofen.kisskissoffice", "com.calrofen.classroomkissing", "com.calrofen.kissingferry", "com.calrofen.kittykissing", "com.calrofen.kittyplay", "com.calrofen.unicornplay", "air.KoalaCare" };
		g.run("wait 430");
		string first = g.run("tap yes").Trim().Replace("open: market://details?id=", "");
		string second = g.run("tap yes").Trim().Replace("open: market://details?id=", "");
		// Each yes moves to the next game in the list, wrapping after the seventh: a first game at
		// index 6 gives a second at index 0.
		Assert.Equal((System.Array.IndexOf(ids, first) + 1) % 7, System.Array.IndexOf(ids, second));
		Assert.Equal("", g.run("tap no"));
		// A True callback delivered after no was tapped must open nothing on the next step.
		g.scene.find<YesNoDialogBox>("houseAd").GetComponent<YesNoDialogBox>().YesNoCallback("True");
		Assert.DoesNotContain("open:", g.run("wait 1"));
	}

	[Fact]
	public void bubblesStartAtRandomAndSoundEveryFiftyFrames()
	{
		Game g = new Game();
		g.reach(0);
		g.run(Game.completions[0]);
		// Completing the wash starts the bubbles; 14 bubble sounds must play in 100 steps.
		Assert.Equal(14, times(g.run("wait 100"), "sound: bubble"));
		Animation bubble = g.scene.find<Animation>("bubble1").GetComponent<Animation>();
		Assert.InRange(bubble["bubble"].speed, 1, 1.5F);
		Assert.InRange(bubble["bubble"].time, 0, 1);
	}
}

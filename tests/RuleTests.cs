// The rules, branches and error paths that the game's screens rest on.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Builds an area at x,y with four points half a unit right, left, up and down of it, numbered
	/// 0 to 3.
	/// </summary>
	static collisionArea areaAt(float x, float y)
	{
		return Scene.area(null, x, y, 0.5F, 0, -0.5F, 0, 0, 0.5F, 0, -0.5F);
	}

	[Fact]
	public void collisionAreaPointsAreOffsetByTheArea()
	{
		Game g = new Game();
		collisionArea a = areaAt(1, 0);
		g.run("wait 1");
		// Point 0 lies at 0.5,0 plus the area's 1,0, that is 1.5,0, so 1.5,0.1 is near it but not
		// near point 1 at 0.5,0.
		Assert.True(a.pointIDTest(0, new Vector3(1.5F, 0.1F)));
		Assert.False(a.pointIDTest(1, new Vector3(1.5F, 0.1F)));
		Assert.True(a.testPoint(new Vector3(1, -0.6F)));
		// The area's centre is near none of the four points; index 4 is past the last point and
		// throws.
		Assert.False(a.testPoint(new Vector3(1, 0)));
		Assert.Throws<ArgumentOutOfRangeException>(() => a.pointIDTest(4, Vector3.zero));
	}

	[Fact]
	public void draggerSamplesEveryThreeFramesCapsAndFades()
	{
		Game g = new Game();
		GameObject rag = new GameObject("rag");
		tk2dUIDragItem item = rag.AddComponent<tk2dUIDragItem>();
		draggerUtil d = rag.AddComponent<draggerUtil>();
		g.run("wait 1");
		float[] results = new float[3];
		for (int i = 0; i < 3; i++)
		{
			rag.transform.position = new Vector3(0.2F * (i + 1), 0);
			g.run("wait 1");
			results[i] = d.result;
		}
		// Three moves of 0.2 add up to 0.6, and the result shows 10 only at the third step.
		Assert.Equal(new float[] { 0, 0, 10 }, results);
		for (int i = 0; i < 3; i++)
		{
			rag.transform.position = new Vector3(0.6F + 0.09F * (i + 1), 0);
			g.run("wait 1");
		}
		Assert.Equal(7.31F, d.result, 2);
		g.run("wait 3");
		// Three steps without movement shrink the result by a factor of 0.49.
		Assert.Equal(7.31F * 0.49F, d.result, 2);
		
		// Moves far from the new test area add nothing, so the result only fades, by another 0.49.
		d.testArea = areaAt(5, 5);
		g.run("wait 1");
		for (int i = 0; i < 3; i++)
		{
			rag.transform.position = new Vector3(0.2F * i, 0);
			g.run("wait 1");
		}
		Assert.Equal(7.31F * 0.49F * 0.49F, d.result, 2);
		
		// Switching activated off and on disables and re-enables the drag item within a step.
		d.activated = false;
		g.run("wait 1");
		Assert.False(item.enabled);
		d.activated = true;
		g.run("wait 1");
		Assert.True(item.enabled);
	}

	[Fact]
	public void iconLoaderTriesAgainUpToItsLimit()
	{
		Game g = new Game();
		string path = Path.Combine(Path.GetDirectoryName(Application.persistentDataPath), "icon.png");
		GameObject icon = new GameObject("icon");
		Renderer renderer = icon.AddComponent<Renderer>();
		imageLoader loader = icon.AddComponent<imageLoader>();
		// StartCoroutine runs each loader to its first yield at once, so both fail before the file
		// exists; only the one allowed two tries can still succeed.
		loader.StartCoroutine(loader.loadIcon(path, "twice", 2));
		loader.StartCoroutine(loader.loadIcon(path, "once", 1));
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, new byte[] { 1 });
		g.run("wait 3");
		Assert.Equal("twice", renderer.material.mainTexture.name);
	}

	[Fact]
	public void houseAdsReadyEndTheSplashAtOnceAndShowTheResultSlots()
	{
		Game g = new Game();
		// With the house ads ready, the splash ends after a single step.
		AVHouseAdManager.ready = true;
		g.run("wait 1");
		Assert.Null(g.shows("splash"));
		Assert.NotNull(g.shows("play"));
		g.reach(9);
		g.run("tap next");
		Assert.NotNull(g.shows("advert1"));
	}

	[Fact]
	public void tickledPetTurnsIdleFourFramesAfterTheHandStops()
	{
		Game g = new Game();
		g.reach(6);
		g.run("drag hand 0.5 0 30");
		Assert.Contains("clip=char2_happy", g.shows("head"));
		// Five steps after the hand stops, the head is idle again, while the bar keeps what the
		// tickle filled.
		g.run("wait 5");
		Assert.Contains("clip=char2_idle", g.shows("head"));
		Assert.DoesNotContain("frame=0", g.shows("bar"));
	}
}

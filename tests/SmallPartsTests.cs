/*
 * Tests several small components on their own: LTBezier point sampling, the sorting order of the
 * cupcake count's text, the tutorial circles and the station each one lifts, the draggable shelf
 * ornament, and the coin animation of a paid bill.
 */
using UnityEngine;
using Xunit;


public class SmallPartsTests : GameTest
{
	[Fact]
	public void BezierGivesItsEndsAndEvenlySpacedPointsOnAStraightCurve()
	{
		LTBezier curve = new LTBezier(new Vector3(0, 0, 0), new Vector3(1, 2, 0), new Vector3(3, 2, 0), new Vector3(4, 0, 0), 0.05f);
		Assert.Equal(new Vector3(0, 0, 0), curve.point(0f));
		// The end point is compared with a tolerance rather than exactly.
		Assert.True((curve.point(1f) - new Vector3(4, 0, 0)).magnitude < 1e-3f);

		// Control points bunched towards one end: the parameter runs unevenly along the line, the
		// points do not.
		LTBezier line = new LTBezier(new Vector3(0, 0, 0), new Vector3(0.5f, 0, 0), new Vector3(1, 0, 0), new Vector3(10, 0, 0), 0.01f);
		for (int i = 1; i < 10; i++)
		{
			// Even with control points bunched near the start, a parameter of i/10 lands within
			// 0.05 of x = i, so point() spaces its results by distance along the curve.
			Assert.InRange(line.point(i / 10f).x, i - 0.05f, i + 0.05f);
		}
	}

	[Fact]
	public void TheCupcakeCountDrawsAboveTheShelf()
	{
		const string count = "PlayMode/readyToServe/cupcake1/count";
		PlayerPrefs.SetInt("isCupcake1Bought", 1);
		PlayerPrefs.SetInt("cupcake1_count", 3);
		StartLevel(1);
		Wait(0.1f);
		Assert.Equal("3", Get<TextMesh>(count).text);
		// Both the original count and a copy whose order was reset to 0 end up at order 50 within
		// 0.1 s.
		Assert.Equal(50, Get<MeshRenderer>(count).sortingOrder);

		// The shelf sets that order too; a copy of the count gets it from its TextLayer alone.
		GameObject copy = Object.Instantiate(Find(count));
		copy.GetComponent<MeshRenderer>().sortingOrder = 0;
		Wait(0.1f);
		Assert.Equal(50, copy.GetComponent<MeshRenderer>().sortingOrder);
	}

	[Fact]
	public void TutorialCirclesFillFromEmptyAndLiftTheStationToTapAboveTheLastOne()
	{
		const string steps = "UI Root/tutorial_panel/";
		StartLevel(1, tutorial: true);
		Do("send \"UI Root\" tutorialHandle \"" + steps + "tut1/btn\"", "send \"UI Root\" tutorialHandle \"" + steps + "tut2/btn\"");
		UI2DSprite circle = Get<UI2DSprite>(steps + "tut3/circle");
		Assert.Equal(0f, circle.fillAmount);
		Assert.Equal(110, Get<SpriteRenderer>("PlayMode/burger_bun").sortingOrder);
		Wait(0.2f);
		// After 0.2 s the circle's fill is about 0.3, and after 1.2 s it is full, with the value
		// stopping at 1.
		Assert.InRange(circle.fillAmount, 0.29f, 0.31f);
		Wait(1f);
		Assert.Equal(1f, circle.fillAmount);

		Do("tap PlayMode/burger_bun");
		Assert.Equal(0f, Get<UI2DSprite>(steps + "tut4/circle").fillAmount);
		Assert.Equal(110, Get<SpriteRenderer>("PlayMode/raw_tikki").sortingOrder);
		// Tapping the lifted station drops it back to 10 and lifts the next step's station to 110.
		Assert.Equal(10, Get<SpriteRenderer>("PlayMode/burger_bun").sortingOrder);

		// Shown again: empty again and the station lifted again; the last one is already down.
		Find(steps + "tut4").SetActive(false);
		Find(steps + "tut4").SetActive(true);
		Assert.Equal(0f, Get<UI2DSprite>(steps + "tut4/circle").fillAmount);
		// Showing the step again lifts the station once more, to 210.
		Assert.Equal(210, Get<SpriteRenderer>("PlayMode/raw_tikki").sortingOrder);
		Assert.Equal(10, Get<SpriteRenderer>("PlayMode/burger_bun").sortingOrder);
	}

	[Fact]
	public void TheShelfOrnamentFollowsThePointerAndGlidesBackWhenLetGo()
	{
		const string ornament = "PlayMode/readyToServe/cupcake2";
		PlayerPrefs.SetInt("isCupcake2Bought", 1);
		StartLevel(1);
		Do("send \"UI Root\" startLevel");
		Wait(0.1f);
		Vector3 start = Find(ornament).transform.position;
		Do("drag " + ornament + " 900 500");
		// While dragged, the ornament sits at the pointer's world point, and its sorting order is
		// raised to 60.
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(900f, 500.5f, 10f)), Find(ornament).transform.position);
		Assert.Equal(60, Get<SpriteRenderer>(ornament).sortingOrder);

		// Let go at the end of the drag, it glides back at 15 units a second and takes its own
		// layer again.
		Vector3 far = Find(ornament).transform.position;
		Wait(0.1f);
		// 0.1 s at 15 units per second gives the 1.5 units checked here.
		Assert.InRange((far - Find(ornament).transform.position).magnitude, 1.49f, 1.51f);
		Wait(1f);
		Assert.Equal(start, Find(ornament).transform.position);
		Assert.Equal(10, Get<SpriteRenderer>(ornament).sortingOrder);
		// After a full second it is back at its start with order 10, and isDropped is false.
		Assert.False(Get<dragDrop>(ornament).isDropped);
	}

	[Fact]
	public void ABillsCoinFliesToTheCoinCounterAndThenHides()
	{
		StartLevel(1);
		Do("send \"UI Root\" startLevel", "tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/drink_machine");
		Wait(10f);
		Do("tap runTimeData/tikki", "tap runTimeData/burger+tikki", "tap runTimeData/drink");
		Wait(1.4f);
		Do("tap PlayMode/seat1/bill_amount");
		GameObject coin = Find("PlayMode/seat1/anim");
		Vector3 from = Find("PlayMode/seat1/bill_amount").transform.position, to = Find("UI Root/hud/coin_icon").transform.position;
		Assert.True(coin.activeSelf);
		// The coin starts at the bill's position, and no addBar sound has played yet.
		Assert.Equal(from, coin.transform.position);
		Assert.False(Logged("sound addBar"));

		Wait(0.1f);
		// 1.5 units in 0.1 s; by 0.4 s the coin has reached the coin icon, been hidden, and the
		// addBar sound has played.
		Assert.InRange((coin.transform.position - from).magnitude, 1.49f, 1.51f);
		Wait(0.3f);
		Assert.False(coin.activeSelf);
		Assert.Equal(to, coin.transform.position);
		Assert.True(Logged("sound addBar"));
	}
}

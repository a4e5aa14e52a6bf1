using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The printer, the picture-frame theatre, the pyramid and the ring plate.</summary>
public class PrinterTests
{
	static int Flag(int no) { return FlagManager.Instance.gimmickFlagNo[no]; }

	/// <summary>A saved game started, its cover faded, and the camera backed out to level 0.</summary>
	static World Started(int[] items, params (int, int)[] flags)
	{
		var world = new World().Saved(items, flags).Boot();
		world.Play("wait 3", "tap StartButton", "swipe down");
		return world;
	}

	[Fact]
	public void TheKeyGivesThePyramidTopAndItem10RaisesTheBaseForTheLensAndComesBack()
	{
		using (var world = Started(new[] { 1, 10 }, (3, 1), (4, 1), (17, 1), (83, 1)))
		{
			world.Play("tap PyramidSpot", "tap Pilamid", "tap Button-ItemBox(Clone)#1", "tap PilamidKeyHole",
				"tap item4(Clone)", "tap CloseButton", "tap item8(Clone)", "tap CloseButton", "swipe down", "tap Pilamid",
				"tap Button-ItemBox(Clone)#1", "tap PilamidHole");
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Flag(5), Flag(6), Flag(13), Flag(19) });
			Assert.Equal(1.045f, Sim.Find("pilamidBaseParts").transform.position.y, 3);
			world.Play("tap item12(Clone)", "tap CloseButton", "tap PilamidHole", "tap CloseButton");
			Assert.Equal(new[] { 1, 0 }, new[] { Flag(20), Flag(19) });
			Assert.Equal(1.0f, Sim.Find("pilamidBaseParts").transform.position.y, 3);
			Assert.True(world.Saw("itemGet itemNo : 10"));
		}
	}

	[Fact]
	public void TheRingsAtAHalfTurnAndAQuarterBackUnderTheBigLidTurnThePlateOver()
	{
		using (var world = Started(new[] { 27 }, (5, 1), (6, 1), (7, 1)))
		{
			world.Play("tap RingPlateSpot", "drag pgimmickPlate1 0 -120", "drag pgimmickPlate2 0 100",
				"tap Button-ItemBox(Clone)", "tap pgiimickPlate3");
			Assert.Equal(new[] { 1, 0 }, new[] { Flag(8), Flag(9) });
			var ring1 = Sim.Find("pgimmickPlate2").transform;
			var up = ring1.TransformDirection(new Vector3(0, 1, 0));
			world.Play("drag pgimmickPlate1 0 -120");
			Assert.Equal(1, Flag(9));
			Assert.NotNull(Sim.Find("item28(Clone)"));
			Assert.Null(Sim.Find("item27(Clone)"));
			// Ring 1's plateAnimTime is 0.9: it turns over about its own y.
			Assert.True((ring1.TransformDirection(new Vector3(0, 1, 0)) - up).magnitude < 0.01f);

			// A restart puts the solved plate and rings back as they were turned.
			string[] parts = { "pgiimickPlate3", "pgimmickPlate1", "pgimmickPlate2" };
			var turned = Array.ConvertAll(parts, Axes);
			world.Boot().Play("wait 3", "tap StartButton");
			for (int i = 0; i < parts.Length; i++)
				Assert.True((Axes(parts[i]) - turned[i]).magnitude < 0.01f, parts[i]);
		}
	}

	[Fact]
	public void TwoThreeQuarterTurnsBackCountAsTheHalfTurnTheyLeave()
	{
		using (var world = Started(new int[0], (5, 1), (6, 1), (7, 1), (8, 1)))
		{
			world.Play("tap RingPlateSpot", "drag pgimmickPlate2 0 100");
			ThreeQuartersBack("pgimmickPlate1");
			Assert.Equal(0, Flag(9));
			ThreeQuartersBack("pgimmickPlate1");
			Assert.Equal(1, Flag(9));
		}
	}

	/// <summary>A finger taken three quarters of the way round the plate's centre, against the clock, as the event system hands the drag to the ring.</summary>
	static void ThreeQuartersBack(string name)
	{
		var ring = Sim.Find(name).GetComponent<pgimmickPlateManager>();
		Vector2 centre = Camera.main.WorldToScreenPoint(Sim.Find("pgiimickPlate3").transform.position), last = Sim.ScreenPoint(ring.gameObject);
		double radius = Vector2.Distance(last, centre), start = Math.Atan2(last.y - centre.y, last.x - centre.x);
		ring.OnBeginDrag(new PointerEventData { position = last });
		for (int i = 1; i <= 60; i++)
		{
			double a = start + i * 1.5 * Math.PI / 60;
			var p = centre + new Vector2((float)(radius * Math.Cos(a)), (float)(radius * Math.Sin(a)));
			ring.OnDrag(new PointerEventData { position = p, delta = p - last });
			last = p;
		}
		ring.OnEndDrag(new PointerEventData { position = last });
		Shell.Settle();
	}

	internal static Vector3 Axes(string name)
	{
		var t = Sim.Find(name).transform;
		return t.TransformDirection(new Vector3(0, 1, 0)) + t.TransformDirection(new Vector3(0, 0, 2));
	}

	[Fact]
	public void Dials514ThenDoorsRoofItem19AndTheLeverPrintThePage()
	{
		using (var world = Started(new[] { 19 }, (56, 1), (57, 1), (85, 1)))
		{
			world.Play("tap DeskSpot", "tap Printer", "tap PrinterLever");
			Assert.Equal(0, Flag(61));
			world.Play("tap Button-ItemBox(Clone)", "tap Button-ItemBox(Clone)", "tap item19(Clone)",
				"drag item19(Clone)/block1 0 -100", "drag item19(Clone)/block2 0 100",
				"drag item19(Clone)/block3 0 -100", "drag item19(Clone)/block3 0 -100", "tap CloseButton");
			Assert.Equal(1, Flag(58));
			world.Play("tap PrinterDoor", "tap PrinterRoof", "tap PrinterBody", "tap PrinterLever");
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Flag(59), Flag(60), Flag(61), Flag(62) });
			Assert.Null(Sim.Find("printerPaper"));
			Assert.Equal(1.144f, Sim.Find("printerBrokenPaper").transform.position.y, 3);
			Assert.False(Sim.Find("signalPlate1").activeSelf);
			Assert.True(Sim.Find("signalPlate3").activeSelf);

			// A second tap while the page still rises takes no part in its turn: one more tap lays it back as it was.
			var rest = Axes("printerBrokenPaper");
			Sim.Tap(Sim.Find("printerBrokenPaper"));
			Sim.Tap(Sim.Find("printerBrokenPaper"));
			world.Play("wait 1", "tap printerBrokenPaper");
			Assert.True((Axes("printerBrokenPaper") - rest).magnitude < 0.01f);
		}
	}

	/// <summary>Driven through the stage's input where the stage is there, else straight through the frame.</summary>
	[Fact]
	public void TheWeatherAnswerRaisesItem22AndAWrongPressCapsizesTheShip()
	{
		using (var world = Started(new int[0], (73, 1)))
		{
			world.Play("tap stageArea");
			var ship = Sim.Find("pShip").transform;
			var start = ship.position;
			float far = 0;
			Sim.Tap(Sim.Find("stageWeatherBtn0"));
			for (int i = 0; i < 60; i++) { Sim.Frame(); far = Math.Max(far, (ship.position - start).magnitude); }
			// The ship sails as far as the weather value that the frame hands it.
			Assert.True(far > 0.01f);

			world.Play("wait 5", "tap stageWeatherBtn1");
			Assert.True(world.Saw("sound: cancel3"));
			world.Play(Array.ConvertAll(new[] { 0, 2, 0, 1, 2, 1, 0 }, b => "tap stageWeatherBtn" + b));
			Assert.Equal(1, Flag(78));
			Assert.Equal(2.377f, Sim.Find("item22").transform.position.y, 3);
			Assert.Equal(0.3194f, Sim.Find("pTreasureBoxCap").transform.position.x, 3);
		}
	}
}

/*
 * xUnit tests play the game the way the console does, through Program.Command and Program.Frame,
 * and then read the result from the static Inventory counts, the blocks in the scene and what
 * GUI.drawn recorded for the last frame. The constructor puts all shared state back before each
 * test, and the helpers turn the scene and the draw list into plain strings to compare. Because
 * each command runs its own frames, every assertion sees the state after that command's final
 * frame.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in static fields, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Build puts the first stone block here, 6 units along z from the player's start at 15.4.
	/// </summary>
	static readonly Vector3 firstBlock = new Vector3(37, 46, 21.4f);

	// A new game, started the way the example starts it.
	public GameTests() {
		foreach (FieldInfo field in typeof(Inventory).GetFields(BindingFlags.Public | BindingFlags.Static)) {
			// A field that is not an int is given false, so reflection throws unless every public
			// static field of Inventory is an int or a bool.
			field.SetValue(null, field.FieldType == typeof(int) ? (object)0 : false);
		}
		// Set back to the values a new game starts with; tests set them to false when they need
		// the matching purchase already made.
		Shop.ccaDrillBuy = true;
		Shop.blackMarket = true;
		BlockInstantiate.drillTime = 5;
		Program.Build();
		// As in Main, one frame runs before any command, so GUI.drawn already holds the first
		// frame's controls.
		Program.Frame();
	}

	static string[] OreSpots() {
		// Blanks are left out, and the positions are sorted so the comparison does not depend on
		// the order of the scene.
		return Program.Blocks().Where(b => b.tag != "Untagged").Select(b => b.transform.position.ToString()).OrderBy(p => p).ToArray();
	}

	static string[] Drawn() {
		return GUI.drawn.Select(d => d.kind + " " + d.text).ToArray();
	}

	// Clicks inside the toggle or button that the last frame drew with this text.
	static void Click(string text) {
		Rect rect = GUI.drawn.Single(d => d.text == text && (d.kind == "Toggle" || d.kind == "Button")).rect;
		// Ten pixels in from the control's top-left corner, in the same top-left coordinates that
		// GUI records. The click runs one frame, and that frame's control takes it.
		Program.Command($"click {rect.x + 10} {rect.y + 10}");
	}

	[Fact]
	public void TheStartShowsTheFirstFrameAndTheFirstBlock() {
		Assert.Subset(Drawn().ToHashSet(), new[] { "Label Dig: 0%", "Label Recall: 0%", "Toggle Shop", "Toggle Smeltery", "Window Inventory", "Label Stone: 0" }.ToHashSet());
		Assert.Equal("Stone", Program.Blocks().Single().tag);
		Assert.Equal(firstBlock, Program.Blocks().Single().transform.position);
	}

	[Fact]
	public void DiggingTheBlockAheadCountsItAndLeavesABlankAndOresAroundIt() {
		// The mouse is held at the middle of the 800 by 600 screen for 5 seconds, which at 0.125 s
		// a frame is 40 frames and matches a drillTime of 5.
		Program.Command("mouse 400 300 5");
		Assert.Equal(1, Inventory.stone);
		Assert.Equal("Untagged", Program.Blocks().Single(b => b.transform.position == firstBlock).tag);
		// The block has six sides, less the one the player came from.
		Assert.Equal(5, OreSpots().Length);

		// Neither the blank in the hole nor the sky is dug.
		Program.Command("mouse 400 300 5");
		Program.Command("look 0 -90");
		Program.Command("mouse 400 300 5");
		// The blank and the five ores, unchanged.
		Assert.Equal(6, Program.Blocks().Length);
		Assert.Equal(1, Inventory.stone);
	}

	[Theory]
	[InlineData(0, 0, -1, 0, 0)]
	[InlineData(0, 0, 1, 180, 0)]
	[InlineData(-1, 0, 0, 90, 0)]
	[InlineData(1, 0, 0, -90, 0)]
	[InlineData(0, 1, 0, 0, 90)]
	[InlineData(0, -1, 0, 0, -90)]
	public void EachFacePutsOresOnAllSidesButTheOneThePlayerDugFrom(int x, int y, int z, int yaw, int pitch) {
		Vector3 cameFrom = new Vector3(x, y, z);
		Vector3 stand = firstBlock + cameFrom * 4;
		// Invariant formatting keeps the decimal point that Number parses with the invariant
		// culture.
		Program.Command(FormattableString.Invariant($"goto {stand.x} {stand.y} {stand.z}"));
		Program.Command($"look {yaw} {pitch}");
		Program.Command("mouse 400 300 5");
		Vector3[] sides = { Vector3.up, Vector3.down, Vector3.left, Vector3.right, Vector3.forward, Vector3.back };
		Assert.Equal(sides.Where(d => d != cameFrom).Select(d => (firstBlock + d * 4).ToString()).OrderBy(p => p), OreSpots());
	}

	[Fact]
	public void FromTheHoleTheNextBlocksAreDugWithNoOrePutWhereABlockOrBlankIs() {
		Program.Command("mouse 400 300 5");
		Program.Command("goto 37 46 21.4");
		Program.Command("mouse 400 300 5");
		Program.Command("look -90 0");
		Program.Command("mouse 400 300 5");
		Program.Command("goto 37 46 25.4");
		Program.Command("mouse 400 300 5");
		Assert.Equal(4, Program.Blocks().Count(b => b.tag == "Untagged"));
		// No two blocks share a position.
		Assert.Equal(Program.Blocks().Length, Program.Blocks().Select(b => b.transform.position).Distinct().Count());
	}

	[Fact]
	public void LettingGoResetsTheDrillAndALowerDrillTimeDigsSooner() {
		// 4.5 seconds is 36 frames, 90% of the 40 needed.
		Program.Command("mouse 400 300 4.5");
		Assert.Contains("Label Dig: 90%", Drawn());
		// Command's finally lets go of the mouse, so this second hold starts again from zero and
		// still falls short.
		Program.Command("mouse 400 300 4.5");
		Assert.Single(Program.Blocks());
		BlockInstantiate.drillTime = 1;
		// With drillTime 1, the 8 frames held are enough.
		Program.Command("mouse 400 300 1");
		Assert.Equal(1, Inventory.stone);
	}

	[Fact]
	public void TheInventoryShowsInTheShopsRangeOrWithEAndItsLastRowsAfterTheAlloyDrill() {
		Assert.DoesNotContain("Label Plutonium: 0", Drawn());
		// 4.1 units from the shop at z 12.4.
		Program.Command("goto 37 46 16.5");
		Assert.DoesNotContain("Window Inventory", Drawn());
		Assert.DoesNotContain("Toggle Shop", Drawn());
		Shop.ccaDrillBuy = false;
		Program.Command("key E 1");
		Assert.Subset(Drawn().ToHashSet(), new[] { "Window Inventory", "Label Plutonium: 0", "Label Iridium: 0", "Label Power Core: 0" }.ToHashSet());
	}

	[Fact]
	public void EachPurchaseTakesItsCostAndHasItsEffect() {
		Inventory.iron = 5;
		Inventory.bronze = 5;
		Inventory.chrome = 4;
		Inventory.cobalt = 5;
		Inventory.gold = 2;
		Inventory.quartz = 15;
		Inventory.plutonium = 7;
		Inventory.iridium = 5;
		Click("Shop");
		Click("Iron Drill: 5 Iron");
		Assert.Equal(4, BlockInstantiate.drillTime);
		Click("Bronze Drill: 5 Bronze");
		Assert.Equal(3, BlockInstantiate.drillTime);
		Click("Cobalt-Chrome Alloy Drill: 2 Chrome, 3 Cobalt");
		Assert.Equal(2, BlockInstantiate.drillTime);
		Click("Uranium Refinery: 1 Chrome, 2 Gold, 5 Quartz");
		Click("Reactor Power Core: 1 Plutonium, 5 Quartz, 1 Cobalt");
		Assert.Equal(1, Inventory.powerCore);
		Click("Black Market Radio: 1 Power Core, 1 Chrome, 5 Plutonium");
		Click("Reactor Power Core: 1 Plutonium, 5 Quartz, 1 Cobalt");
		Click("Iridum Drill: 5 Iridium, 1 Power Core");
		Assert.Equal(1, BlockInstantiate.drillTime);
		Assert.Subset(Drawn().ToHashSet(), new[] { "Toggle Uranium Refinery", "Toggle Black Market" }.ToHashSet());
		// The starting counts equal the summed costs exactly, including two power cores made and
		// spent, so every int count ends at zero.
		Assert.All(typeof(Inventory).GetFields().Where(f => f.FieldType == typeof(int)), count => Assert.Equal(0, count.GetValue(null)));
	}

	[Fact]
	public void APurchaseWithoutEnoughDoesNothing() {
		Inventory.iron = 4;
		Click("Shop");
		Click("Iron Drill: 5 Iron");
		Assert.Equal(4, Inventory.iron);
		Assert.Equal(5, BlockInstantiate.drillTime);
		Assert.Contains("Button Iron Drill: 5 Iron", Drawn());
	}

	[Fact]
	public void TheSmelteryTurnsOresIntoOthers() {
		Inventory.copper = 1;
		Inventory.tin = 1;
		Inventory.amethyst = 5;
		Inventory.ruby = 3;
		Inventory.mIron = 2;
		Click("Smeltery");
		Click("Bronze: 1 Copper, 1 Tin");
		Click("4 Quartz, 1 Iron: 5 Amethyst");
		Click("2 Quartz, 1 Chromium: 3 Ruby");
		Click("2 Meteoric Iron: 1 Cobalt, 2 Iron");
		// For example, quartz is 4 from amethyst plus 2 from ruby, and iron is 1 from amethyst
		// plus 2 from meteoric iron.
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 6, 3, 1, 1 }, new[] { Inventory.copper, Inventory.tin, Inventory.amethyst, Inventory.ruby, Inventory.mIron, Inventory.bronze, Inventory.quartz, Inventory.iron, Inventory.chrome, Inventory.cobalt });
	}

	[Fact]
	public void TheRefineryMakesPlutoniumAndTheBlackMarketIridium() {
		Shop.ccaDrillBuy = false;
		Inventory.chrome = 1;
		Inventory.gold = 2;
		Inventory.quartz = 5;
		Inventory.uranium = 1;
		Click("Shop");
		Click("Uranium Refinery: 1 Chrome, 2 Gold, 5 Quartz");
		Click("Shop");
		Click("Uranium Refinery");
		Click("Plutonium: 1 Uranium");
		Assert.Equal(new[] { 0, 1 }, new[] { Inventory.uranium, Inventory.plutonium });
		Shop.blackMarket = false;
		Inventory.plutonium = 3;
		Click("Uranium Refinery");
		Click("Black Market");
		Click("Iridium: 3 Plutonium");
		Assert.Equal(new[] { 0, 1 }, new[] { Inventory.plutonium, Inventory.iridium });
	}

	[Fact]
	public void HoldingBTwoSecondsRecallsThePlayer() {
		Program.Command("goto 37 42 21.4");
		// 1.5 seconds is 12 of the 16 frames in two seconds.
		Program.Command("key B 1.5");
		Assert.Contains("Label Recall: 75%", Drawn());
		Assert.Equal(new Vector3(37, 42, 21.4f), Program.player.transform.position);
		// After the release the timer starts over, and 16 frames bring the player back to Build's
		// start.
		Program.Command("key B 2");
		Assert.Equal(new Vector3(37, 46, 15.4f), Program.player.transform.position);

		// The editor attaches a component only from the file named after its class.
		Assert.Single(System.IO.Directory.GetFiles(AppContext.BaseDirectory + "../../../../src", nameof(RecallTimer) + ".cs", System.IO.SearchOption.AllDirectories));
	}
}

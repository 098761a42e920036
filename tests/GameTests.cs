using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in static fields, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	static readonly Vector3 firstBlock = new Vector3(37, 46, 21.4f);

	// A new game, started the way the example starts it.
	public GameTests() {
		foreach (FieldInfo field in typeof(Inventory).GetFields(BindingFlags.Public | BindingFlags.Static)) {
			field.SetValue(null, field.FieldType == typeof(int) ? (object)0 : false);
		}
		Shop.ccaDrillBuy = true;
		Shop.blackMarket = true;
		BlockInstantiate.drillTime = 5;
		Program.Build();
		Program.Frame();
	}

	static GameObject[] Blocks() {
		return GameObject.scene.Where(o => o.GetComponent<MeshCollider>() != null).ToArray();
	}

	static string[] OreSpots() {
		return Blocks().Where(b => b.tag != "Untagged").Select(b => b.transform.position.ToString()).OrderBy(p => p).ToArray();
	}

	static string[] Drawn() {
		return GUI.drawn.Select(d => d.kind + " " + d.text).ToArray();
	}

	// Clicks inside the toggle or button that the last frame drew with this text.
	static void Click(string text) {
		Rect rect = GUI.drawn.Single(d => d.text == text && (d.kind == "Toggle" || d.kind == "Button")).rect;
		Program.Command($"click {rect.x + 10} {rect.y + 10}");
	}

	[Fact]
	public void TheStartShowsTheFirstFrameAndTheFirstBlock() {
		Assert.Subset(Drawn().ToHashSet(), new[] { "Label Dig: 0%", "Label Recall: 0%", "Toggle Shop", "Toggle Smeltery", "Window Inventory", "Label Stone: 0" }.ToHashSet());
		Assert.Equal("Stone", Blocks().Single().tag);
		Assert.Equal(firstBlock, Blocks().Single().transform.position);
	}

	[Fact]
	public void DiggingTheBlockAheadCountsItAndLeavesABlankAndOresAroundIt() {
		Program.Command("mouse 400 300 5");
		Assert.Equal(1, Inventory.stone);
		Assert.Equal("Untagged", Blocks().Single(b => b.transform.position == firstBlock).tag);
		Assert.Equal(5, OreSpots().Length);

		// Neither the blank in the hole nor the sky is dug.
		Program.Command("mouse 400 300 5");
		Program.Command("look 0 -90");
		Program.Command("mouse 400 300 5");
		Assert.Equal(6, Blocks().Length);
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
		Assert.Equal(4, Blocks().Count(b => b.tag == "Untagged"));
		Assert.Equal(Blocks().Length, Blocks().Select(b => b.transform.position).Distinct().Count());
	}

	[Fact]
	public void LettingGoResetsTheDrillAndALowerDrillTimeDigsSooner() {
		Program.Command("mouse 400 300 4.5");
		Assert.Contains("Label Dig: 90%", Drawn());
		Program.Command("mouse 400 300 4.5");
		Assert.Single(Blocks());
		BlockInstantiate.drillTime = 1;
		Program.Command("mouse 400 300 1");
		Assert.Equal(1, Inventory.stone);
	}
}

// Does the engine's part, as Unity can't run here: builds the scene that the game's scene holds, runs the
// frame loop and takes typed commands, one a line, until `quit` or the end of the input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	public static readonly string[] oreTags = { "Stone", "Iron", "Copper", "Tin", "Gold", "Amethyst", "Quartz", "Uranium", "Ruby", "MeteorIron" };
	public static GameObject player;

	// The cube's corner i is at x, y, z = plus or minus 0.5 by bits 1, 2 and 4 of i; two triangles a face, as Run compares them.
	static readonly int[] cubeTriangles = { 7, 2, 6, 7, 3, 2, 3, 0, 2, 3, 1, 0, 1, 4, 0, 1, 5, 4, 4, 6, 2, 4, 2, 0, 1, 3, 7, 1, 7, 5, 5, 7, 6, 5, 6, 4 };

	// A prefab of a block 4 units wide; no art, only its collider. Prefabs are not in the scene.
	static GameObject Block(string tag) {
		GameObject block = new GameObject { tag = tag };
		block.transform.localScale = new Vector3(4, 4, 4);
		block.AddComponent<MeshCollider>().sharedMesh = new Mesh {
			vertices = Enumerable.Range(0, 8).Select(i => new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2) - 0.5f)).ToArray(),
			triangles = cubeTriangles
		};
		return block;
	}

	public static void Build() {
		Screen.width = 800;
		Screen.height = 600;
		Time.deltaTime = 0.125f;
		GameObject.scene.Clear();
		player = new GameObject();
		player.transform.position = new Vector3(37, 46, 15.4f);
		player.AddComponent<Camera>();
		BlockInstantiate digging = player.AddComponent<BlockInstantiate>();
		digging.player = player;
		digging.ores = oreTags.Select(Block).ToArray();
		digging.blank = Block("Untagged");
		player.AddComponent<Inventory>();
		player.AddComponent<RecallTimer>();
		GameObject shop = new GameObject();
		shop.transform.position = new Vector3(37, 46, 12.4f);
		shop.AddComponent<Shop>().player = player;
		GameObject.scene.Add(player);
		GameObject.scene.Add(shop);
		UnityEngine.Object.Instantiate(digging.ores[0], new Vector3(37, 46, 21.4f), Quaternion.identity);
		Send("Start");
	}

	public static GameObject[] Blocks() {
		return GameObject.scene.Where(o => o.GetComponent<MeshCollider>() != null).ToArray();
	}

	static void Send(string message) {
		foreach (GameObject obj in GameObject.scene.ToArray()) {
			if (GameObject.scene.Contains(obj)) {
				obj.SendMessage(message);
			}
		}
	}

	public static void Frame() {
		Send("Update");
		GUI.drawn.Clear();
		Send("OnGUI");
		GUI.click = null;
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Nothing is held in the frame before a press, as between any two presses; then it is held for that many seconds of frames.
	static void Hold(string seconds, Action press) {
		int frames = (int)Math.Round(Number(seconds) / Time.deltaTime);
		Frame();
		press();
		for (; frames > 0; frames--) {
			Frame();
		}
	}

	public static void Command(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (w[0] == "mouse" || w[0] == "click") {
				Input.mousePosition = new Vector3(Number(w[1]), Screen.height - Number(w[2]), 0);
				if (w[0] == "click") {
					GUI.click = new Vector3(Number(w[1]), Number(w[2]), 0);
					Frame();
				} else {
					Hold(w[3], () => Input.mouseHeld = true);
				}
			} else if (w[0] == "key") {
				KeyCode key = Enum.Parse<KeyCode>(w[1], true);
				Hold(w[2], () => Input.keysHeld.Add(key));
			} else if (w[0] == "goto") {
				player.transform.position = new Vector3(Number(w[1]), Number(w[2]), Number(w[3]));
				Frame();
			} else if (w[0] == "look") {
				player.transform.eulerAngles = new Vector3(Number(w[2]), Number(w[1]), 0);
				Frame();
			} else if (w[0] == "blocks") {
				foreach (GameObject block in Blocks()) {
					Console.WriteLine(block.tag + " " + block.transform.position);
				}
			} else {
				throw new FormatException();
			}
		} finally {
			Input.mouseHeld = false;
			Input.keysHeld.Clear();
		}
	}

	public static void Main() {
		Build();
		Console.WriteLine($"Screen: {Screen.width} x {Screen.height}. Commands: mouse X Y S, click X Y, key K S, goto X Y Z, look YAW PITCH, blocks, quit");
		Frame();
		for (string line = ""; line != null && line.Trim() != "quit"; line = Console.ReadLine()) {
			try {
				if (line != "") {
					Command(line);
				}
				foreach ((string kind, string text, Rect rect) in GUI.drawn) {
					Console.WriteLine($"{kind} \"{text}\" {rect}");
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine("Can't read: " + line);
			}
		}
	}
}

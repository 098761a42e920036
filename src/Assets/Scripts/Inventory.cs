/*
 * Keeps the player's ore and item counts in static fields shared by every instance, so Shop reads
 * and spends them directly, while AddInv adds one unit by name and is reached through the AddInv
 * messages Shop sends to its player object. OnGUI draws a read-only window of the counts while E
 * is held or while Shop has set inShop.
 */
using UnityEngine;

[System.Serializable]
public class Inventory : MonoBehaviour {

	[System.NonSerialized]
	public static int stone;

	[System.NonSerialized]
	public static int iron;

	[System.NonSerialized]
	public static int copper;

	[System.NonSerialized]
	public static int tin;

	[System.NonSerialized]
	public static int bronze;

	[System.NonSerialized]
	public static int gold;

	[System.NonSerialized]
	public static int amethyst;

	[System.NonSerialized]
	public static int quartz;

	[System.NonSerialized]
	public static int uranium;

	[System.NonSerialized]
	public static int ruby;

	[System.NonSerialized]
	public static int chrome;

	[System.NonSerialized]
	public static int mIron;

	[System.NonSerialized]
	public static int cobalt;

	[System.NonSerialized]
	public static int plutonium;

	[System.NonSerialized]
	public static int iridium;

	[System.NonSerialized]
	public static int powerCore;

	[System.NonSerialized]
	public static bool inShop;

	/// <summary>
	/// Compares the exact, case-sensitive name and adds one; an unlisted name or null changes
	/// nothing. Meteoric iron arrives as "MeteorIron", and crafted cores as "PowerCore".
	/// </summary>
	public void AddInv(string ore) {
		if (ore == "Stone") {
			stone++;
		} else if (ore == "Iron") {
			iron++;
		} else if (ore == "Copper") {
			copper++;
		} else if (ore == "Tin") {
			tin++;
		} else if (ore == "Bronze") {
			bronze++;
		} else if (ore == "Gold") {
			gold++;
		} else if (ore == "Amethyst") {
			amethyst++;
		} else if (ore == "Quartz") {
			quartz++;
		} else if (ore == "Uranium") {
			uranium++;
		} else if (ore == "Ruby") {
			ruby++;
		} else if (ore == "Chrome") {
			chrome++;
		} else if (ore == "MeteorIron") {
			mIron++;
		} else if (ore == "Cobalt") {
			cobalt++;
		} else if (ore == "Plutonium") {
			plutonium++;
		} else if (ore == "Iridium") {
			iridium++;
		} else if (ore == "PowerCore") {
			powerCore++;
		}
	}

	public void OnGUI() {
		// Window ID 0 keeps this apart from Shop's windows, which use ID 1; the size follows the
		// screen, so 1920x1080 gives 480 by 665 pixels.
		if (Input.GetKey(KeyCode.E) || inShop) {
			GUI.Window(0, new Rect(0, 0, Screen.width / 4, Screen.height / 2 + 125), InvWindow, "Inventory");
		}
	}

	public void InvWindow(int windowID) {
		// Rows step down 15 pixels from y 15, in the window's own coordinates.
		GUI.Label(new Rect(5, 15, 200, 50), "Stone: " + stone);
		GUI.Label(new Rect(5, 30, 200, 50), "Iron: " + iron);
		GUI.Label(new Rect(5, 45, 200, 50), "Copper: " + copper);
		GUI.Label(new Rect(5, 60, 200, 50), "Tin: " + tin);
		GUI.Label(new Rect(5, 75, 200, 50), "Bronze: " + bronze);
		GUI.Label(new Rect(5, 90, 200, 50), "Gold: " + gold);
		GUI.Label(new Rect(5, 105, 200, 50), "Amethyst: " + amethyst);
		GUI.Label(new Rect(5, 120, 200, 50), "Quartz: " + quartz);
		GUI.Label(new Rect(5, 135, 200, 50), "Uranium: " + uranium);
		GUI.Label(new Rect(5, 150, 200, 50), "Ruby: " + ruby);
		GUI.Label(new Rect(5, 165, 200, 50), "Chromium: " + chrome);
		GUI.Label(new Rect(5, 180, 200, 50), "Meteoric Iron: " + mIron);
		GUI.Label(new Rect(5, 195, 200, 50), "Cobalt: " + cobalt);
		// These three rows show only while Shop.ccaDrillBuy is true; Shop sets it false when the
		// cobalt-chrome alloy drill is bought, hiding them from then on.
		if (Shop.ccaDrillBuy == false) {
			GUI.Label(new Rect(5, 210, 200, 50), "Plutonium: " + plutonium);
			GUI.Label(new Rect(5, 225, 200, 50), "Iridium: " + iridium);
			GUI.Label(new Rect(5, 240, 200, 50), "Power Core: " + powerCore);
		}
	}
}

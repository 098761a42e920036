/*
 * Runs a trading post for the player. Update checks that the player is within 4 units and copies
 * that into Inventory.inShop, and OnGUI then offers toggles for the shop, the smeltery and, once
 * unlocked, the refinery and black market windows. Buttons spend the static Inventory counts
 * directly and grant items by sending AddInv to the player object. Purchases form a chain of
 * one-time flags: each drill unlocks the next and lowers BlockInstantiate.drillTime, and the
 * refinery unlocks the power core and the black market radio.
 */
using UnityEngine;

[System.Serializable]
public class Shop : MonoBehaviour {

	public bool inRange;

	public GameObject player;

	public bool toggle;

	public bool smelttoggle;

	public bool refinerytoggle;

	public bool marketToggle;

	/// <summary>
	/// Each of these flags is true while its offer is still on sale; a successful purchase sets it
	/// false, and that in turn unlocks later offers.
	/// </summary>
	private bool ironDrillBuy = true;

	private bool bronzeDrillBuy = true;

	private bool iridiumDrillBuy = true;

	private bool coreBuy = true;

	private bool refineryBuy = true;

	/// <summary>
	/// Static so Inventory can read it without holding a reference.
	/// </summary>
	[System.NonSerialized]
	public static bool ccaDrillBuy = true;

	[System.NonSerialized]
	public static bool blackMarket = true;

	public void Update() {
		// Measured between the two origins; a distance of exactly 4 still counts as in range.
		if (Vector3.Distance(player.transform.position, this.gameObject.transform.position) <= 4) {
			inRange = true;
			Inventory.inShop = true;
		} else {
			inRange = false;
			Inventory.inShop = false;
		}
	}

	public void OnGUI() {
		if (inRange) {
			toggle = GUI.Toggle(new Rect(0, Screen.height - 20, 500, 500), toggle, "Shop");
			smelttoggle = GUI.Toggle(new Rect(0, Screen.height - 40, 500, 500), smelttoggle, "Smeltery");
			if (refineryBuy == false) {
				refinerytoggle = GUI.Toggle(new Rect(0, Screen.height - 60, 500, 500), refinerytoggle, "Uranium Refinery");
			}
			if (blackMarket == false) {
				marketToggle = GUI.Toggle(new Rect(0, Screen.height - 80, 500, 500), marketToggle, "Black Market");
			}
			// All four windows share ID 1, and an open window clears the toggles checked after it.
			// So while Shop is on, clicking Smeltery sets smelttoggle only for it to be cleared
			// here in the same pass; Shop must be turned off first.
			if (toggle) {
				GUI.Window(1, new Rect(Screen.width / 4, 0, Screen.width / 2, Screen.height), shopWindow, "Shop");
				smelttoggle = false;
				refinerytoggle = false;
				marketToggle = false;
			}
			if (smelttoggle) {
				GUI.Window(1, new Rect(Screen.width / 4, 0, Screen.width / 2, Screen.height), smeltWindow, "Smeltery");
				toggle = false;
				refinerytoggle = false;
				marketToggle = false;
			}
			if (refinerytoggle && refineryBuy == false) {
				GUI.Window(1, new Rect(Screen.width / 4, 0, Screen.width / 2, Screen.height), refineryWindow, "Refinery");
				toggle = false;
				smelttoggle = false;
				marketToggle = false;
			}
			if (marketToggle && blackMarket == false) {
				GUI.Window(1, new Rect(Screen.width / 4, 0, Screen.width / 2, Screen.height), marketWindow, "Grave's Black Market Delivery Service");
				toggle = false;
				smelttoggle = false;
				refinerytoggle = false;
			}
		}
	}

	public void shopWindow(int windowID) {
		// The button is drawn only when the flags before it allow, so a sold or still-locked offer
		// shows nothing. Drills take drillTime from 4 to 3, 2 and 1.
		if (ironDrillBuy && GUI.Button(new Rect(Screen.width / 4 - 80, 20, 120, 50), "Iron Drill: 5 Iron")) {
			if (Inventory.iron >= 5) {
				Inventory.iron -= 5;
				BlockInstantiate.drillTime = 4;
				ironDrillBuy = false;
			}
		}
		// Uses the same row as the iron drill and appears there only after that drill is bought.
		if (bronzeDrillBuy && ironDrillBuy == false && GUI.Button(new Rect(Screen.width / 4 - 85, 20, 140, 50), "Bronze Drill: 5 Bronze")) {
			if (Inventory.bronze >= 5) {
				Inventory.bronze -= 5;
				BlockInstantiate.drillTime = 3;
				bronzeDrillBuy = false;
			}
		}
		if (ccaDrillBuy && bronzeDrillBuy == false && GUI.Button(new Rect(Screen.width / 4 - 155, 20, 280, 50), "Cobalt-Chrome Alloy Drill: 2 Chrome, 3 Cobalt")) {
			if (Inventory.chrome >= 2 && Inventory.cobalt >= 3) {
				Inventory.chrome -= 2;
				Inventory.cobalt -= 3;
				BlockInstantiate.drillTime = 2;
				ccaDrillBuy = false;
			}
		}
		if (iridiumDrillBuy && ccaDrillBuy == false && GUI.Button(new Rect(Screen.width / 4 - 155, 20, 280, 50), "Iridum Drill: 5 Iridium, 1 Power Core")) {
			if (Inventory.iridium >= 5 && Inventory.powerCore >= 1) {
				Inventory.iridium -= 5;
				Inventory.powerCore -= 1;
				BlockInstantiate.drillTime = 1;
				iridiumDrillBuy = false;
			}
		}
		// The refinery offer sits at y 75 after the cobalt-chrome drill is bought; once it is
		// bought, the power core takes this row. No step here sets coreBuy false, so cores can be
		// made repeatedly.
		if (refineryBuy && ccaDrillBuy == false && GUI.Button(new Rect(Screen.width / 4 - 155, 75, 280, 50), "Uranium Refinery: 1 Chrome, 2 Gold, 5 Quartz")) {
			if (Inventory.chrome >= 1 && Inventory.gold >= 2 && Inventory.quartz >= 5) {
				Inventory.chrome -= 1;
				Inventory.gold -= 2;
				Inventory.quartz -= 5;
				refineryBuy = false;
			}
		}
		if (coreBuy && refineryBuy == false && GUI.Button(new Rect(Screen.width / 4 - 155, 75, 280, 50), "Reactor Power Core: 1 Plutonium, 5 Quartz, 1 Cobalt")) {
			if (Inventory.cobalt >= 1 && Inventory.plutonium >= 1 && Inventory.quartz >= 5) {
				Inventory.cobalt -= 1;
				Inventory.plutonium -= 1;
				Inventory.quartz -= 5;
				// SendMessage needs a receiver named AddInv on the player object for the core to
				// be counted.
				player.SendMessage("AddInv", "PowerCore");
			}
		}
		// Drawn only while at least one power core is on hand; clearing blackMarket reveals the
		// Black Market toggle in OnGUI.
		if (blackMarket && refineryBuy == false && Inventory.powerCore >= 1 && GUI.Button(new Rect(Screen.width / 4 - 175, 125, 300, 50), "Black Market Radio: 1 Power Core, 1 Chrome, 5 Plutonium")) {
			if (Inventory.chrome >= 1 && Inventory.plutonium >= 5 && Inventory.powerCore >= 1) {
				Inventory.chrome -= 1;
				Inventory.powerCore -= 1;
				Inventory.plutonium -= 5;
				blackMarket = false;
			}
		}
	}

	public void smeltWindow(int windowID) {
		// Labels give the output first and the cost after the colon; for example, 5 amethyst
		// yields 4 quartz and 1 iron.
		if (GUI.Button(new Rect(Screen.width / 4 - 80, 20, 180, 50), "Bronze: 1 Copper, 1 Tin")) {
			if (Inventory.copper >= 1 && Inventory.tin >= 1) {
				Inventory.copper -= 1;
				Inventory.tin -= 1;
				player.SendMessage("AddInv", "Bronze");
			}
		}
		if (GUI.Button(new Rect(Screen.width / 4 - 80, 75, 180, 50), "4 Quartz, 1 Iron: 5 Amethyst")) {
			if (Inventory.amethyst >= 5) {
				Inventory.amethyst -= 5;
				Inventory.quartz += 4;
				player.SendMessage("AddInv", "Iron");
			}
		}
		if (GUI.Button(new Rect(Screen.width / 4 - 80, 130, 180, 50), "2 Quartz, 1 Chromium: 3 Ruby")) {
			if (Inventory.ruby >= 3) {
				Inventory.ruby -= 3;
				Inventory.quartz += 2;
				player.SendMessage("AddInv", "Chrome");
			}
		}
		// The 2 iron are added directly, while the cobalt goes through AddInv.
		if (GUI.Button(new Rect(Screen.width / 4 - 80, 185, 180, 50), "2 Meteoric Iron: 1 Cobalt, 2 Iron")) {
			if (Inventory.mIron >= 2) {
				Inventory.mIron -= 2;
				Inventory.iron += 2;
				player.SendMessage("AddInv", "Cobalt");
			}
		}
	}

	public void refineryWindow(int windowID) {
		// Each click turns one uranium into one plutonium.
		if (GUI.Button(new Rect(Screen.width / 4 - 80, 20, 180, 50), "Plutonium: 1 Uranium")) {
			if (Inventory.uranium >= 1) {
				Inventory.uranium -= 1;
				player.SendMessage("AddInv", "Plutonium");
			}
		}
	}

	public void marketWindow(int windowID) {
		// Each click turns three plutonium into one iridium.
		if (GUI.Button(new Rect(Screen.width / 4 - 80, 20, 180, 50), "Iridium: 3 Plutonium")) {
			if (Inventory.plutonium >= 3) {
				Inventory.plutonium -= 3;
				player.SendMessage("AddInv", "Iridium");
			}
		}
	}
}

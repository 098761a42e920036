/*
 * Moves this object to a fixed point once B is held for two seconds; releasing B resets progress,
 * which OnGUI shows as 0 to 100 percent.
 */
using UnityEngine;

[System.Serializable]
public class RecallTimer : MonoBehaviour {

	private float time;

	public void Recall() {
		this.gameObject.transform.position = new Vector3(37, 46, 15.4F);
	}

	public void Update() {
		if (Input.GetKey(KeyCode.B)) {
			time += 1 * Time.deltaTime;
			if (time >= 2) {
				Recall();
				time = 0;
			}
		} else {
			time = 0;
		}
	}

	public void OnGUI() {
		GUI.Label(new Rect(Screen.width - 80, Screen.height - 50, 200, 50), "Recall: " + Mathf.RoundToInt(time * 50) + "%");
	}
}

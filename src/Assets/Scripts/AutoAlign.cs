/*
 * Empty component; Start and Main have no bodies and do nothing.
 */
using UnityEngine;

[System.Serializable]
public class AutoAlign : MonoBehaviour {
	public virtual void Start() {

	}

	public virtual void Main() {
	}

}

/*
 * Moves its object to a given x and y, keeping its z.
 */
using UnityEngine;

public class PauseObjects : MonoBehaviour {

	public void ResetPos(Vector2 pos, bool moving) {
		transform.position = new Vector3(pos.x, pos.y, transform.position.z);
	}
}

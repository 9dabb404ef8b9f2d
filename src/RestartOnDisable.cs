/*
 * On disable, unpauses, lets Buttons respond again, recentres the puck and resets the score.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestartOnDisable : MonoBehaviour {

	public PauseObjects puck;

	private void OnDisable() {
		Pause.pause = false;
		Buttons.stop = false;
		puck.ResetPos(new Vector2(0, 0), false);
		Score.ResetScore();
	}
}

/*
 * Shared pause flag plus the panel a pause button shows.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public static bool pause;
	public GameObject pauseObject;
}

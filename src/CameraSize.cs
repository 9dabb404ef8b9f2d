/*
 * Scales the background and the orthographic camera size in Awake, so a scene laid out for a
 * standartWidth:standartHeight aspect fits the screen.
 */
using UnityEngine;

public class CameraSize : MonoBehaviour {

	public static float resize;
	public int standartWidth = 2, standartHeight = 3;
	public bool monoBackground;
	public GameObject background;

	void Awake () {
		float whRatio = (float)Screen.height / Screen.width;
		// For 2:3 on a 1080x1920 screen, whRatio is about 1.78 and resize about 1.19, so the
		// background y-scale and the camera size both grow by 1.19.
		resize = (float)standartWidth / standartHeight * whRatio;
		float imageResize = (monoBackground)? 1: resize;
		if (standartHeight < standartWidth) {
			float buf = resize;
			resize = imageResize;
			imageResize = buf;
		}
		if (whRatio > (float)standartHeight / standartWidth) {
			Vector3 scale = background.transform.localScale;
			background.transform.localScale = new Vector3(scale.x * imageResize, scale.y * resize, scale.z);
		} else {
			Vector3 scale = background.transform.localScale;
			// Screens wider than the reference divide the background scale instead and leave the
			// camera size unchanged.
			background.transform.localScale = new Vector3(scale.x / resize, scale.y / imageResize, scale.z);
			resize = 1;
		}
		if (standartHeight < standartWidth) {
			float buf = resize;
			resize = imageResize;
			imageResize = buf;
		}
		camera.orthographicSize *= resize;
	}
}

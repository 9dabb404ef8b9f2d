/*
 * Each button polls the left mouse button every frame and raycasts from the main camera to check
 * whether the press hit its own collider. A press on it shows the pressed look. Releasing over it
 * restores the look and runs the action picked by the object's tag, while releasing elsewhere only
 * restores the look. The static stop flag makes every button ignore input until it is cleared.
 */
using UnityEngine;

public class Buttons : MonoBehaviour {

	private const float DOWN_SIZE = 0.95f;
	/// <summary>
	/// Shared by all buttons; while it is true, every Update returns at once.
	/// </summary>
	public static bool stop = false;

	private Ray ray;
	private RaycastHit raycastHit;
	public Sprite up, down, lUp, lDown;
	private SpriteRenderer sRenderer;
	/// <summary>
	/// Set only when a press lands on this button and cleared on release, so it marks a press that
	/// started here.
	/// </summary>
	private Transform prevBtn;
	private bool btn;
	/// <summary>
	/// Rest x-scales of the img and text children, read in Start and used as the base for both the
	/// pressed and the reset sizes.
	/// </summary>
	private float scaleText, scaleImg;

	private void Start() {
		sRenderer = GetComponent<SpriteRenderer>();
		Transform child = transform.FindChild("img");
		if (child) scaleImg = child.localScale.x;
		child = transform.FindChild("text");
		if (child) scaleText = child.localScale.x;
	}

	public static void DoVibration() {
		if (Settings.vibration) Handheld.Vibrate();
	}

	void MouseDown() {
		switch (tag) {
			default:
			if (sRenderer) sRenderer.sprite = down;
			Transform child = transform.FindChild("img");
			if (child) {
				// With a rest scale of 2 the pressed child becomes 1.9 by 1.9, and its alpha drops
				// to 0.8.
				child.localScale = new Vector3(scaleImg * DOWN_SIZE, scaleImg * DOWN_SIZE, 1);
				var sprRend = child.GetComponent<SpriteRenderer>();
				Color color = sprRend.color;
				sprRend.color = new Color(color.r, color.g, color.b, 0.8f);
			}
			child = transform.FindChild("text");
			if (child) {
				child.localScale = new Vector3(scaleText * DOWN_SIZE, scaleText * DOWN_SIZE, 1);
				var text = child.GetComponent<TextMesh>();
				Color color = text.color;
				text.color = new Color(color.r, color.g, color.b, 0.8f);
			}
			break;
		}
	}

	void MouseUp() {
		// The look is reset before the tag action runs, so tags with no action, or tags not
		// listed, get only the reset.
		ResetButtons();
		switch (tag) {
			case "Menu_Start2":
			break;
			case "Menu_Settings":
			break;
			case "Menu_Help":
			break;
			case "Settings_Back_Button":
			Application.LoadLevel("Menu");
			break;
			case "Settings_Forward_Football":
			break;
			case "Settings_Forward_Button":
			Application.LoadLevel("Game");
			break;
			case "Settings_Forward_Hockey":
			Settings.table = Settings.Table.Hockey;
			Application.LoadLevel("Game");
			break;
			case "Settings_Forward_AirHockey":
			Settings.table = Settings.Table.Cosmos;
			Application.LoadLevel("Game");
			break;
			case "Settings_Change":
			break;
			case "Game_Pause_Resume":
			Pause.pause = false;
			break;
			case "Game_Pause_Exit":
			Application.LoadLevel("Menu");
			break;
			case "Game_Pause":
			// Stops all button input and shows the pause object held by this object's Pause
			// component; Pause.pause ends up true.
			stop = true;
			Pause.pause = !Pause.pause;
			GetComponent<Pause>().pauseObject.SetActive(true);
			Pause.pause = true;
			break;
			case "Menu_VK":
			Application.OpenURL("https://vk.com/examplestudio");
			break;
			case "Menu_FB":
			Application.OpenURL("https://www.facebook.com/groups/examplestudio");
			break;
		}
	}

	void ResetButtons() {

		switch (tag) {
			default:

			if (sRenderer) sRenderer.sprite = up;
			Transform child = transform.FindChild("img");
			if (child) { 
				child.localScale = new Vector3(scaleImg, scaleImg, 1);
				var sprRend = child.GetComponent<SpriteRenderer>();
				Color color = sprRend.color;
				sprRend.color = new Color(color.r, color.g, color.b, 1);
			}
			child = transform.FindChild("text");
			if (child) {
				child.localScale = new Vector3(scaleText, scaleText, 1);
				var text = child.GetComponent<TextMesh>();
				Color color = text.color;
				text.color = new Color(color.r, color.g, color.b, 1);
			}
			break;
		}
	}

	void Update() {
		if (stop) {
			return;
		}
		// Requiring fewer than two touches keeps multi-touch gestures from pressing buttons.
		if (Input.GetMouseButtonDown(0) && Input.touchCount < 2) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out raycastHit, 100) && raycastHit.transform == transform) {
				prevBtn = raycastHit.transform;
				MouseDown();
			}
		}
		if (Input.GetMouseButtonUp(0) && Input.touchCount < 2 && prevBtn) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out raycastHit, 100) && prevBtn == raycastHit.transform && prevBtn == transform) {
				prevBtn = null;
				MouseUp();
			} else {
				ResetButtons();
				prevBtn = null;
			}
		}
		// While the button is held, dragging off it restores the rest look and dragging back
		// reapplies the pressed look each frame.
		if (Input.GetMouseButton(0) && Input.touchCount < 2 && prevBtn) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out raycastHit, 100) && prevBtn == raycastHit.transform && prevBtn == transform) {
				MouseDown();
			} else {
				ResetButtons();
			}
		}
	}
}

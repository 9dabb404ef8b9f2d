/*
 * xUnit tests that build a fresh scene for each case with Host.Build, drive input frame by frame
 * with Host.Frame, and check the static state the game scripts leave behind: the button look, the
 * loaded level, the opened URL, the table, the pause flags, the scores and the camera fit. Static
 * fields outlive each test instance, so the constructor resets the shared ones before each test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;
using static Settings;

public class GameTests {

	/// <summary>
	/// xUnit creates a new instance for each test, so this runs before every test. Input.held is
	/// not reset here because Frame sets it on every call.
	/// </summary>
	public GameTests() {
		Screen.width = 1080;
		Screen.height = 1920;
		Input.heldBefore = false;
		Input.touchCount = 0;
		Buttons.stop = Pause.pause = false;
		Application.loadedLevelName = Application.openedURL = null;
	}

	static void AssertLook(Buttons button, bool pressed) {
		Transform img = button.transform.FindChild("img"), text = button.transform.FindChild("text");
		// Pressed means image x and text y scaled to 0.95 and both alphas at 0.8. Released means
		// all four back at 1.
		Assert.Equal(pressed ? (0.95f, 0.95f, 0.8f, 0.8f) : (1, 1, 1, 1), (img.localScale.x, text.localScale.y, img.GetComponent<SpriteRenderer>().color.a, text.GetComponent<TextMesh>().color.a));
	}

	[Theory]
	[InlineData("Settings_Forward_Hockey", "Game", null, Table.Hockey)]
	[InlineData("Settings_Forward_AirHockey", "Game", null, Table.Cosmos)]
	[InlineData("Settings_Back_Button", "Menu", null, null)]
	[InlineData("Game_Pause_Exit", "Menu", null, null)]
	[InlineData("Menu_VK", null, "https://vk.com/examplestudio", null)]
	[InlineData("Menu_FB", null, "https://www.facebook.com/groups/examplestudio", null)]
	public void PressShowsTheDownLookAndReleaseRestoresItAndDoesTheTagsAction(string tag, string level, string url, Table? table) {
		// Starts from the other table so a pass proves the button wrote it. A null expectation
		// starts at Hockey and expects Hockey, meaning the table is left unchanged.
		Settings.table = table == Table.Hockey ? Table.Cosmos : Table.Hockey;
		Buttons button = Build(tag)[0];
		Frame(button, true);
		AssertLook(button, true);
		Frame(button, false);
		AssertLook(button, false);
		// A null level or url means the button must not load a level or open a link.
		Assert.Equal((level, url, table ?? Table.Hockey), (Application.loadedLevelName, Application.openedURL, Settings.table));
	}

	[Fact]
	public void PauseButtonPausesStopsButtonsAndShowsThePausePanelAndResumeClearsPause() {
		Buttons[] buttons = Build("Game_Pause", "Game_Pause_Resume");
		Frame(buttons[0], true);
		Frame(buttons[0], false);
		Assert.Equal((true, true, true), (Pause.pause, Buttons.stop, pausePanel.activeSelf));
		// Cleared by hand before pressing Resume, because a set stop makes buttons ignore input,
		// as TwoTouchesOrStopLeaveButtonsAlone expects.
		Buttons.stop = false;
		Frame(buttons[1], true);
		Frame(buttons[1], false);
		Assert.False(Pause.pause);
	}

	[Fact]
	public void ReleaseOrDragOffTheButtonRestoresTheLookWithoutActing() {
		Buttons button = Build("Settings_Back_Button")[0];
		Frame(button, true);
		// Still held but dragged off, so the button returns to its up look. Coming back on at the
		// next line shows the pressed look again without a new down edge.
		Frame(button, true, false);
		AssertLook(button, false);
		Frame(button, true);
		AssertLook(button, true);
		// Releasing off the button restores the look and, as the last assert checks, loads no
		// level.
		Frame(button, false, false);
		AssertLook(button, false);
		Assert.Null(Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, false)]
	[InlineData(1, true)]
	public void TwoTouchesOrStopLeaveButtonsAlone(int touches, bool stop) {
		Buttons button = Build("Settings_Back_Button")[0];
		// Each case blocks input a different way: two touches with stop off, or one touch with
		// stop on.
		Input.touchCount = touches;
		Buttons.stop = stop;
		Frame(button, true);
		AssertLook(button, false);
		Frame(button, false);
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void DoVibrationVibratesOnlyWhenVibrationIsOn() {
		int before = Handheld.vibrations;
		vibration = false;
		Buttons.DoVibration();
		vibration = true;
		Buttons.DoVibration();
		Assert.Equal(before + 1, Handheld.vibrations);
	}

	[Theory]
	[InlineData(1920, 5.925926f, 1.1851852f)]
	[InlineData(1440, 5f, 1.1249999f)]
	public void SceneStartFitsTheCameraAndBackgroundToTheScreenAndPutsTheListAtTheTop(int height, float size, float scale) {
		// Set before Build because Awake and Start run inside Build.
		Screen.height = height;
		Build();
		Vector3 background = Host.background.transform.localScale;
		Assert.Equal((size, scale, scale, 1f), (Camera.main.orthographicSize, background.x, background.y, list.GetComponent<ScrollRect>().verticalNormalizedPosition));
	}

	[Fact]
	public void ResultPanelShowsTopDashBotAndHidingThePausePanelRestartsTheGame() {
		Build();
		Score.top = 3;
		Score.bot = 1;
		resultPanel.SetActive(true);
		Assert.Equal("3-1", resultPanel.GetComponent<Text>().text);
		// The panel is shown first, because SetActive(false) on an already hidden panel returns
		// early and sends no OnDisable.
		pausePanel.SetActive(true);
		Pause.pause = Buttons.stop = true;
		puck.transform.position = new Vector3(1, 2, 3);
		pausePanel.SetActive(false);
		// The puck's x and y go to 0 while z stays 3, and both scores return to 0.
		Assert.Equal((false, false, new Vector3(0, 0, 3), 0, 0), (Pause.pause, Buttons.stop, puck.transform.position, Score.top, Score.bot));
	}
}

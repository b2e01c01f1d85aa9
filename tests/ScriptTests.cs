/*
 * xUnit tests that drive the scripts the way the engine would: they send Start, Update and
 * FixedUpdate through SendMessage, and they dispatch MouseEvents on named clips. They then check
 * transforms, the overlay's stage, Time.timeScale and the Application level fields. xUnit makes a
 * new class instance for each test, so each test gets a fresh overlay and script from the field
 * initializers, and the constructor has already sent Start.
 */
using pumpkin.display;
using pumpkin.events;
using UnityEngine;
using Xunit;

// The stand-ins hold static state (the overlay camera, Time, Application).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FollowTests {
	[Fact]
	public void CameraStandsBehindAndLooksAtTarget() {
		// The expected position keeps the camera's height of 8 and puts it 10 behind the target on
		// z, at (3, 8, -5). LookAt from there gives dx=0, dy=-8, dz=10, so pitch = atan2(8, 10) =
		// 38.66 degrees and heading = atan2(0, 10) = 0.
		var target = new Transform { position = new Vector3(3, 0, 5) };
		var cam = new CameraTopFollow { myTarget = target };
		cam.transform.position = new Vector3(0, 8, 0);
		cam.SendMessage("Update");
		Assert.Equal(new Vector3(3, 8, -5), cam.transform.position);
		Assert.Equal(38.66f, cam.transform.rotation.eulerAngles.x, 0.01f);
		Assert.Equal(0f, cam.transform.rotation.eulerAngles.y, 0.001f);
	}

	[Fact]
	public void FollowerTakesTargetRotation() {
		var target = new Transform { rotation = Quaternion.Euler(new Vector3(10, 20, 30)) };
		var follower = new FollowAngle { myTarget = target };
		follower.SendMessage("Update");
		Assert.Equal(new Vector3(10, 20, 30), follower.transform.rotation.eulerAngles);
	}
}

public class MainMenuTests {
	/// <summary>
	/// Creating the overlay sets the static instance, so the menu's Start puts its clip on this
	/// test's stage.
	/// </summary>
	readonly MovieClipOverlayCameraBehaviour overlay = new MovieClipOverlayCameraBehaviour();
	readonly MainMenuUIJS menu = new MainMenuUIJS();

	MovieClip Menu => overlay.stage.children[0];
	/// <summary>
	/// getChildByName makes a blank child the first time a name is asked for and returns that same
	/// clip later, so any button name can be clicked.
	/// </summary>
	MovieClip Child(string name) => Menu.getChildByName<MovieClip>(name);

	public MainMenuTests() {
		menu.SendMessage("Start");
	}

	[Fact]
	public void StartPutsMenuOnStage() {
		Assert.Equal("MainMenuImg", Menu.name);
		Assert.Equal(0, Menu.x);
		Assert.False(Child("playBtn").playing);

		// With no overlay instance, a second menu's Start must leave this stage alone, which is
		// why it still holds a single clip.
		MovieClipOverlayCameraBehaviour.instance = null;
		new MainMenuUIJS().SendMessage("Start");
		Assert.Single(overlay.stage.children);
	}

	[Fact]
	public void PlayShowsLevelSelectAndBackReturns() {
		Child("playBtn").dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
		Assert.Equal(-750, Menu.x);
		Child("backBtn").dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
		Assert.Equal(0, Menu.x);
	}

	[Fact]
	public void OnlyLevelOneLoads() {
		// The flag is static and earlier tests may have left it set, so it is cleared first to
		// make the assertions below meaningful.
		Application.isLoadingLevel = false;
		Child("lv2").dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
		Assert.False(Application.isLoadingLevel);
		Child("lv1").dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
		Assert.True(Application.isLoadingLevel);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void HoverGrowsButton() {
		Child("lv15").dispatchEvent(new MouseEvent(MouseEvent.MOUSE_ENTER));
		Assert.Equal(1.2f, Child("lv15").scaleX);
		Child("lv15").dispatchEvent(new MouseEvent(MouseEvent.MOUSE_LEAVE));
		// Leaving restores the scale; this check reads scaleY while the one above reads scaleX.
		Assert.Equal(1f, Child("lv15").scaleY);
	}

	[Fact]
	public void DestroyTakesMenuOffStage() {
		menu.destoryMainMenu();
		Assert.Empty(overlay.stage.children);
	}
}

public class GameUITests {
	/// <summary>
	/// These clips are checked for both visible and mouseEnabled, together.
	/// </summary>
	static readonly string[] panel = { "resumeBtn", "restartBtn", "quitBtn", "moreBtn", "coverImg" };

	readonly MovieClipOverlayCameraBehaviour overlay = new MovieClipOverlayCameraBehaviour();
	readonly GameUIJS game = new GameUIJS();

	MovieClip Child(string name) => overlay.stage.children[0].getChildByName<MovieClip>(name);
	void Down(string name) => Child(name).dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
	void AssertPanelShown(bool shown) {
		foreach (var name in panel) {
			Assert.Equal(shown, Child(name).visible);
			Assert.Equal(shown, Child(name).mouseEnabled);
		}
	}

	public GameUITests() {
		game.SendMessage("Start");
	}

	[Fact]
	public void StartHidesPanel() {
		Assert.Equal("GameMenuImg", overlay.stage.children[0].name);
		AssertPanelShown(false);

		MovieClipOverlayCameraBehaviour.instance = null;
		new GameUIJS().SendMessage("Start");
		Assert.Single(overlay.stage.children);
	}

	[Fact]
	public void PauseStopsTimeAndShowsPanel() {
		Down("pauseBtn");
		// timeScale is reset to 1 after the press, so the 0 asserted next must come from
		// FixedUpdate itself.
		Time.timeScale = 1;
		game.SendMessage("FixedUpdate");
		Assert.Equal(0, Time.timeScale);
		game.SendMessage("Update");
		Assert.Equal(0, Time.timeScale);
		AssertPanelShown(true);
		// A second press on the pause button undoes the pause on the next Update.
		Down("pauseBtn");
		game.SendMessage("Update");
		Assert.Equal(1, Time.timeScale);
		AssertPanelShown(false);
	}

	[Fact]
	public void ResumeRestartsTimeAndHidesPanel() {
		Down("pauseBtn");
		game.SendMessage("Update");
		Down("resumeBtn");
		game.SendMessage("Update");
		Assert.Equal(1, Time.timeScale);
		AssertPanelShown(false);
	}

	[Fact]
	public void HoverGrowsPauseButton() {
		Child("pauseBtn").dispatchEvent(new MouseEvent(MouseEvent.MOUSE_ENTER));
		Assert.Equal(1.2f, Child("pauseBtn").scaleX);
		Child("pauseBtn").dispatchEvent(new MouseEvent(MouseEvent.MOUSE_LEAVE));
		Assert.Equal(1f, Child("pauseBtn").scaleX);
	}

	[Fact]
	public void QuitLoadsMenu() {
		// Quit is pressed only after pause has shown the panel.
		Down("pauseBtn");
		Down("quitBtn");
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void RestartLoadsSameLevel() {
		// Sets Level1 as the current level and then clears the flag, so the flag being set again
		// can only come from restart.
		Application.LoadLevel("Level1");
		Application.isLoadingLevel = false;
		Down("pauseBtn");
		Down("restartBtn");
		Assert.True(Application.isLoadingLevel);
		Assert.Equal("Level1", Application.loadedLevelName);
	}
}

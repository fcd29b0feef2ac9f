// Each test builds the example's scene, as the program joins the scripts. The engine's state is static: the tests
// stay in one class, so they run one at a time, each from a clean state.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this resets the static prefs, time scale,
	/// level, quit flag, platform and ad counters, then rebuilds the scene before every test.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.values.Clear();
		Time.timeScale = 1;
		Application.loadedLevelName = null;
		Application.quitAsked = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		HeyzapAds.starts = 0;
		HZInterstitialAd.shown = 0;
		Program.Build();
	}

	static bool Active(string name)
	{
		return Program.Find(name).active;
	}

	[Fact]
	public void Splash_loads_the_menu()
	{
		Program.Find("splash").SendMessage("Start");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void Quick_match_loads_the_match_and_Escape_quits_through_that_button_alone()
	{
		// Update sent to Back alone leaves quitAsked false. The full Frame that follows sets it,
		// and it also clears keyDown before the click below.
		Input.keyDown = KeyCode.Escape;
		Program.Find("Back").SendMessage("Update");
		Assert.False(Application.quitAsked);
		Program.Frame();
		Assert.True(Application.quitAsked);

		Program.Click("Play_quick_match");
		Assert.True(Active("loading_window"));
		Assert.Equal("Football_Match 2", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("is_match_start"));
	}

	[Fact]
	public void Play_Status_draws_four_distinct_opponents_other_than_the_player()
	{
		// Status starts at 3 so the test can see it reset to 0. The draw is random, so 50 rounds
		// each check for four distinct teams in 1..7.
		PlayerPrefs.SetInt("tounament_status", 3);
		for (int draw = 0; draw < 50; draw++)
		{
			Program.Click("Play_Status");
			HashSet<int> group = new HashSet<int>();
			for (int i = 0; i < 4; i++)
			{
				int team = PlayerPrefs.GetInt("group_t_" + i);
				Assert.InRange(team, 1, 7);
				group.Add(team);
			}
			Assert.Equal(4, group.Count);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("is_tounament_team_set"));
		Assert.Equal(0, PlayerPrefs.GetInt("tounament_status"));
		Assert.True(Active("loading_window"));
		Assert.Equal("tounament_2", Application.loadedLevelName);
	}

	/// <summary>
	/// is_tournament is preset to 7: Play_Tmatch sets 2, Play_Qmatch sets 0 and Back leaves it. A
	/// pref that was never set reads 0, so Back leaves is_match_start at 0.
	/// </summary>
	[Theory]
	[InlineData("Play_Tmatch", "Football_Match 2", 2, 1)]
	[InlineData("Play_Qmatch", "Football_Match 2", 0, 1)]
	[InlineData("Back", "mainmenu", 7, 0)]
	public void Tournament_screen_buttons(string button, string level, int tournament, int matchStart)
	{
		PlayerPrefs.SetInt("is_tournament", 7);
		Program.Click(button);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(tournament, PlayerPrefs.GetInt("is_tournament"));
		Assert.Equal(matchStart, PlayerPrefs.GetInt("is_match_start"));
		Assert.True(Active("loading_window"));
	}

	[Fact]
	public void New_tournament_clears_the_group()
	{
		// Both flags start nonzero, so a reset to 0 is visible.
		PlayerPrefs.SetInt("is_tounament_team_set", 1);
		PlayerPrefs.SetInt("tounament_status", 3);
		Program.Click("New_tounament");
		Assert.Equal(0, PlayerPrefs.GetInt("is_tounament_team_set"));
		Assert.Equal(0, PlayerPrefs.GetInt("tounament_status"));
		Assert.Equal("tounament_1", Application.loadedLevelName);
	}

	[Fact]
	public void Pause_then_Resume_and_no_pause_after_game_over()
	{
		// Pause stops time, shows the window and hides the three HUD objects, and Resume undoes
		// all of it. Once is_game_over is 1, Pause changes nothing.
		Program.Click("Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("pause_window"));
		Assert.False(Active("joystick") || Active("score") || Active("minimap"));

		Program.Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("pause_window"));
		Assert.True(Active("joystick") && Active("score") && Active("minimap"));

		PlayerPrefs.SetInt("is_game_over", 1);
		Program.Click("Pause");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("pause_window"));
		Assert.True(Active("joystick") && Active("score") && Active("minimap"));
	}

	[Theory]
	[InlineData("Mainmenu", 0, "mainmenu", 1)]
	[InlineData("Next", 0, "tounament_2", 1)]
	[InlineData("Next_half", 0, "Football_Match 2", 0)]
	[InlineData("Replay", 1, "Football_Match 2", 1)]
	[InlineData("Replay", 0, "tounament_1", 1)]
	public void Leaving_a_paused_match(string button, int quickmatch, string level, int matchStart)
	{
		// Left unset for 0, since GetInt reads a missing key as 0.
		if (quickmatch == 1)
		{
			PlayerPrefs.SetInt("is_Quickmatch", 1);
		}
		// Every case starts from game over, a stale match-start value and stopped time. Every
		// button must restore timeScale 1. Replay picks its level by is_Quickmatch. Only Next_half
		// clears is_game_over and sets is_match_start to 0.
		PlayerPrefs.SetInt("is_game_over", 1);
		PlayerPrefs.SetInt("is_match_start", 7);
		Time.timeScale = 0;
		Program.Click(button);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(matchStart, PlayerPrefs.GetInt("is_match_start"));
		Assert.Equal(button == "Next_half" ? 0 : 1, PlayerPrefs.GetInt("is_game_over"));
	}

	[Theory]
	[InlineData("Pause")]
	[InlineData("Back")]
	public void Touch_and_mouse_feel_with_ads_on_the_pause_menu(string name)
	{
		bool pauseMenu = name == "Pause";
		GameObject button = Program.Find(name);
		GUITexture gui = button.GetComponent<GUITexture>();
		List<AudioClip> played = button.GetComponent<AudioSource>().played;
		// Only this button gets Awake and Start. The Pause button starts the ad SDK twice, and
		// Back never does.
		button.SendMessage("Awake");
		button.SendMessage("Start");
		Assert.Equal(pauseMenu ? 2 : 0, HeyzapAds.starts);

		// The first Began selects the button in silence because "sound" is unset. The second,
		// after sound is set to 1, plays once.
		Program.Frame(new Touch { phase = TouchPhase.Began, position = Program.Center(name) });
		Assert.Equal("selected", gui.texture.name);
		Assert.Empty(played);
		PlayerPrefs.SetInt("sound", 1);
		Program.Frame(new Touch { phase = TouchPhase.Began, position = Program.Center(name) });
		Assert.Single(played);
		// Button rectangles begin at x = 600, so an Ended touch at (0, 0) only restores the normal
		// texture and triggers nothing.
		Program.Frame(new Touch { phase = TouchPhase.Ended });  // at 0, 0, off every button
		Assert.Equal("normal", gui.texture.name);
		Assert.Equal(0, HZInterstitialAd.shown);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);

		// Ended on the button acts. Pause asks for one interstitial and sets timeScale to 0, while
		// Back loads mainmenu.
		Program.Frame(new Touch { phase = TouchPhase.Ended, position = Program.Center(name) });
		Assert.Equal("normal", gui.texture.name);
		Assert.Equal(pauseMenu ? 1 : 0, HZInterstitialAd.shown);
		Assert.Equal(pauseMenu ? null : "mainmenu", Application.loadedLevelName);
		Assert.Equal(pauseMenu ? 0 : 1, Time.timeScale);

		// Resetting both lets the mouse steps below be checked on their own. With sound still on,
		// entering plays a second sound.
		Time.timeScale = 1;
		Application.loadedLevelName = null;
		button.SendMessage("OnMouseEnter");
		Assert.Equal("selected", gui.texture.name);
		Assert.Equal(2, played.Count);
		button.SendMessage("OnMouseExit");
		Assert.Equal("normal", gui.texture.name);

		// On Android the mouse messages do nothing: there is no sound, no level and no time
		// change.
		Application.platform = RuntimePlatform.Android;
		Program.Click(name);
		Assert.Equal(2, played.Count);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Timed_destruction_after_timeOut(bool detachChildren)
	{
		GameObject destructor = Program.Find("destructor");
		destructor.GetComponent<TimedObjectDestructor>().detachChildren = detachChildren;
		// timeScale is 1, so game time moves by the seconds passed. The object is still there
		// after 0.5 s and gone after 1 s. The child survives only if it was detached first,
		// because Destroy follows the children still under the transform.
		destructor.SendMessage("Awake");
		Time.Pass(0.5f);
		Assert.False(destructor.destroyed);
		Time.Pass(0.5f);
		Assert.True(destructor.destroyed);
		Assert.Equal(!detachChildren, Program.Find("child").destroyed);
	}
}

/*
 * Menu, pause and scene-flow buttons for a football game, each a GUITexture that is hit-tested
 * against touches on Android and driven by mouse events elsewhere. On press it shows a highlighted
 * texture and plays a click sound if the "sound" pref is exactly 1. On release it branches on its
 * enum field to change Time.timeScale, toggle HUD objects, write PlayerPrefs flags and load
 * scenes. Those PlayerPrefs keys are the state that scenes share, for example is_match_start,
 * is_game_over, is_Quickmatch, is_tournament and the tournament group keys. The file also has a
 * splash redirect, a timed self-destroy component and several enums.
 */
using UnityEngine;

[System.Serializable]
public class pause : MonoBehaviour 
{
	public Texture2D  normal_texture;
	public Texture2D  selectr_texture;
	public AudioClip  btn_sound;
	/// <summary>
	/// Chooses which branch ActionUp runs; the constructor makes it Resume until the Inspector sets
	/// another value.
	/// </summary>
	public statuss  btn;
	public GameObject  window_owned;
	public GameObject  window_joystick;
	public GameObject  window_score;
	public GameObject  window_minimap;
	public GameObject  googleads;

	public pause()
	{
		this.btn = statuss.Resume;
	}

	public virtual void  Awake()
	{
		// Starts the ad SDK before the first frame; Start makes the same call again.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
	}

	public virtual void  Start()
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
	}

	public virtual void  play_btn_sound()
	{
		// Only a stored value of exactly 1 enables the sound, so a missing key, which reads as 0,
		// leaves buttons silent.
		if ((PlayerPrefs.GetInt("sound") == 1)) 
		{
			audio.PlayOneShot(btn_sound);
		}
		
		
		Debug.Log("pause");
	}

	public virtual void  Update()
	{
		// Each touch is checked on its own. A touch that ends anywhere restores the normal
		// texture, but only one that ends inside the button shows an interstitial and runs
		// ActionUp, so dragging off the button cancels it.
		if ((Input.touchCount > 0)) 
		{
			for (int i = 0; (i < Input.touchCount); i++) 
			{
				var touch = Input.GetTouch(i);
				if ((touch.phase == TouchPhase.Began)) 
				{
					if ((guiTexture.HitTest(touch.position))) 
					{
						guiTexture.texture = selectr_texture;
						play_btn_sound();
					}
					
				}
				
				if ((touch.phase == TouchPhase.Ended)) 
				{
					if ((guiTexture.HitTest(touch.position))) 
					{
						HZInterstitialAd.show(string.Empty);
						ActionUp();
					}
					
					guiTexture.texture = normal_texture;
				}
				
			}
			
		}
		
	}

	public virtual void  OnMouseEnter()
	{
		// On Android, presses come only through the touch loop in Update; on other platforms these
		// mouse handlers give the same highlight, sound and action.
		if ((!IsMobile())) 
		{
			guiTexture.texture = selectr_texture;
			play_btn_sound();
		}
		
	}

	public virtual void  OnMouseExit()
	{
		if ((!IsMobile())) 
		{
			guiTexture.texture = normal_texture;
		}
		
	}

	public virtual void  OnMouseUp()
	{
		if ((!IsMobile())) 
		{
			ActionUp();
		}
		
	}

	public virtual void  ActionUp()
	{
		switch (btn)
		{
		case statuss.Resume:
				
			// Resume undoes Pause: time runs again, the pause window hides and the joystick, score
			// and minimap come back.
			Time.timeScale = 1;
			window_owned.active = false;
			window_joystick.active = true;
			window_score.active = true;
			window_minimap.active = true;

			break;
		case statuss.Pause:
			
			// Pausing is ignored once is_game_over is non-zero; timeScale 0 freezes every
			// time-scaled update until something sets it back to 1.
			if ((PlayerPrefs.GetInt("is_game_over") == 0)) 
			{
				window_owned.active = true;
				Time.timeScale = 0;
				
				window_owned.active = true;
				window_joystick.active = false;
				window_score.active = false;
				window_minimap.active = false;
			}
			
			break;
		case statuss.Mainmenu:
			
			PlayerPrefs.SetInt("is_match_start", 1);
			// timeScale carries over between scenes, so every branch that loads a scene sets it to
			// 1 first and the new scene does not start frozen.
			Time.timeScale = 1;
			Application.LoadLevel("mainmenu");
			
			break;
		case statuss.Next:
			
			Time.timeScale = 1;
			PlayerPrefs.SetInt("is_match_start", 1);
			Application.LoadLevel("tounament_2");
			
			break;
		case statuss.Next_half:
			
			// Unlike the other scene changes, the second half clears is_game_over and writes
			// is_match_start as 0, not 1.
			PlayerPrefs.SetInt("is_game_over", 0);
			Time.timeScale = 1;
			PlayerPrefs.SetInt("is_match_start", 0);
			Application.LoadLevel("Football_Match 2");
			
			break;
		case statuss.Replay:
			
			// An is_Quickmatch value of 1 replays the match scene; any other value, including
			// unset, goes to the tournament_1 scene.
			switch (PlayerPrefs.GetInt("is_Quickmatch"))
			{
			case 1:
				
				Time.timeScale = 1;
				PlayerPrefs.SetInt("is_match_start", 1);
				Application.LoadLevel("Football_Match 2");
				
				break;
				
			default:
				
				Time.timeScale = 1;
				PlayerPrefs.SetInt("is_match_start", 1);
				Application.LoadLevel("tounament_1");
				
				break;
				
			}
			
			break;

		}
		
	}

	public virtual bool  IsMobile()
	{
 		// Only Android counts as mobile; every other platform uses the mouse handlers.
 		return (Application.platform == RuntimePlatform.Android);
	}

}

[System.Serializable]
public class play_Match : MonoBehaviour 
{
	public Texture2D  normal_texture;
	public Texture2D  selectr_texture;
	public AudioClip  btn_sound;
	public Statuss  btn;
	public GameObject  Loaing_window;
	[System.NonSerialized]
	public static int  flag_player_no;

	public play_Match()
	{
		this.btn = Statuss.Play_quick_match;
	}

	public virtual void  Start()
	{
		flag_player_no = PlayerPrefs.GetInt("flag_player_no");
	}

	/// <summary>
	/// Picks four distinct team indices in 0–7 (the int Random.Range excludes 8), none equal to the
	/// player's team, by redrawing until each differs from the earlier ones. Example with
	/// flag_player_no 3: i_t_0 is drawn as 5; i_t_1 starts at 0, which clashes with neither, so it
	/// stays 0; i_t_2 starts at 0, clashes with i_t_1 and is redrawn. The results go to
	/// group_t_0..3.
	/// </summary>
	public virtual void  set_tounament()
	{
		int i_t_0 = 0;
		int i_t_1 = 0;
		int i_t_2 = 0;
		int i_t_3 = 0;
		
		flag_player_no = PlayerPrefs.GetInt("flag_player_no");
		i_t_0 = Random.Range(0, 8);
		
		while ((flag_player_no == i_t_0)) 
		{
			i_t_0 = Random.Range(0, 8);
		}
		
		while (flag_player_no == i_t_1 || i_t_0 == i_t_1) 
		{
			i_t_1 = Random.Range(0, 8);
		}
		
		while (flag_player_no == i_t_2 || i_t_2 == i_t_0 || i_t_2 == i_t_1) 
		{
			i_t_2 = Random.Range(0, 8);
		}
		
		while (flag_player_no == i_t_3 || i_t_3 == i_t_0 || i_t_3 == i_t_1 || i_t_3 == i_t_2) 
		{
			i_t_3 = Random.Range(0, 8);
		}
		
		Debug.Log(((((((((("  p1=" + i_t_0) + "  p2=") + i_t_1) + "  p3=") + i_t_2) + "  p4=") + i_t_3) + "  ") + flag_player_no));
		
		PlayerPrefs.SetInt(("group_t_" + 0), i_t_0);
		PlayerPrefs.SetInt(("group_t_" + 1), i_t_1);
		PlayerPrefs.SetInt(("group_t_" + 2), i_t_2);
		PlayerPrefs.SetInt(("group_t_" + 3), i_t_3);
		
		PlayerPrefs.SetInt("is_tounament_team_set", 1);
		PlayerPrefs.SetInt("tounament_status", 0);
	}

	public virtual void  play_btn_sound()
	{
		
		if ((PlayerPrefs.GetInt("sound") == 1)) 
		{
			audio.PlayOneShot(btn_sound);
		}
		
	}

	public virtual void  Update()
	{
		if ((Input.touchCount > 0)) 
		{
			for (int i = 0; (i < Input.touchCount); i++) 
			{
				var touch = Input.GetTouch(i);
				if ((touch.phase == TouchPhase.Began)) 
				{
					if ((guiTexture.HitTest(touch.position))) 
					{
						guiTexture.texture = selectr_texture;
						play_btn_sound();
					}
					
				}
				
				if ((touch.phase == TouchPhase.Ended)) 
				{
					if ((guiTexture.HitTest(touch.position))) 
					{
						ActionUp();
					}
					
					guiTexture.texture = normal_texture;
				}
				
			}
			
		}
		
		
		// Escape, which is the Android back key, quits the app only from the object whose button
		// is the quick-match button.
		if (btn == Statuss.Play_quick_match)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{ 
			    Application.Quit(); 
			}
			
		}
		
	}

	public virtual void  OnMouseEnter()
	{

		if ((!IsMobile())) 
		{
			guiTexture.texture = selectr_texture;
			play_btn_sound();
		}
		
	}

	public virtual void  OnMouseExit()
	{
		if ((!IsMobile())) 
		{
			guiTexture.texture = normal_texture;
		}
		
	}

	public virtual void  OnMouseUp()
	{
		if ((!IsMobile())) 
		{
			ActionUp();
		}
		
	}

	public virtual void  ActionUp()
	{
		switch (btn)
		{
		case Statuss.Play_quick_match:
				
			Loaing_window.active = true;
			Application.LoadLevel("Football_Match 2");
			PlayerPrefs.SetInt("is_match_start", 1);

			break;
		case Statuss.Play_Status:
			
			set_tounament();
			Loaing_window.active = true;
			Application.LoadLevel("tounament_2");
			
			break;
		case Statuss.Play_Tmatch:
			
			Loaing_window.active = true;
			// is_tournament tells the shared match scene whether it is a tournament match (2) or a
			// quick match (0).
			PlayerPrefs.SetInt("is_tournament", 2);
			PlayerPrefs.SetInt("is_match_start", 1);
			Application.LoadLevel("Football_Match 2");
			
			break;
		case Statuss.Play_Qmatch:
			
			Loaing_window.active = true;
			PlayerPrefs.SetInt("is_tournament", 0);
			PlayerPrefs.SetInt("is_match_start", 1);
			Application.LoadLevel("Football_Match 2");
			
			break;
		case Statuss.Back:
			
			Loaing_window.active = true;
			Application.LoadLevel("mainmenu");
			
			break;
		case Statuss.New_tounament:
			
			// Clearing is_tounament_team_set makes the tournament groups count as unset until
			// set_tounament draws them again and sets it to 1.
			PlayerPrefs.SetInt("is_tounament_team_set", 0);
			PlayerPrefs.SetInt("tounament_status", 0);
			Application.LoadLevel("tounament_1");
			
			break;
			
		}

		
	}

	public virtual bool  IsMobile()
	{
 		return (Application.platform == RuntimePlatform.Android);
	}

}

[System.Serializable]
public class splash : MonoBehaviour 
{

	public virtual void  Start()
	{
		// Leaves the splash scene for the main menu as soon as it starts.
		Application.LoadLevel("mainmenu");
	}

	public virtual void  Update()
	{
	}

}

[System.Serializable]
public class tounament_set : MonoBehaviour 
{
	public virtual void  Start()
	{
	}

	public virtual void  Update()
	{
	}

}

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour 
{
	/// <summary>
	/// Seconds before destruction, 1 by default. Awake reads it once, so changing it afterwards
	/// does not reschedule.
	/// </summary>
	public float  timeOut;
	public bool  detachChildren;

	public TimedObjectDestructor()
	{
		this.timeOut = 1f;
	}

	public virtual void  Awake()
	{
		Invoke("DestroyNow", this.timeOut);
	}

	public virtual void  DestroyNow()
	{
		if ((this.detachChildren)) 
		{
			// Unparents the children so they are not destroyed along with this object.
			transform.DetachChildren();
		}
		
		Destroy(gameObject);
	}

}

[System.Serializable]
public enum Arrow_
{
	next_player,
	back_player,
	next_oplayer,
	back_oplayer,
}

[System.Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z,
}

[System.Serializable]
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers,
}

[System.Serializable]
public enum Key
{
	next,
	back,
}

[System.Serializable]
public enum Status
{
	Play_quick_match,
	Play_tounament,
	Quick_Match,
	Tournament,
	Back,
	New_tounament,
	MoreGames,
	Rating,
	Setting,
	Helps,
}

[System.Serializable]
public enum Statuss
{
	/// <summary>
	/// play_Match uses this enum; pause uses the lower-case statuss, which differs from it only in
	/// case.
	/// </summary>
	Play_quick_match,
	Play_Status,
	Play_Tmatch,
	Play_Qmatch,
	Back,
	New_tounament,
}

[System.Serializable]
public enum _setting
{
	Times,
	Mode,
	Speaker,
}

[System.Serializable]
public enum atn_oplayermation
{
	oddefault,
	oplayer_in,
	oplayer_out,
}

[System.Serializable]
public enum atn_playermation
{
	ddefault,
	player_in,
	player_out,
}

[System.Serializable]
public enum statuss
{
	Resume,
	Pause,
	Mainmenu,
	Next,
	Replay,
	Next_half,
}

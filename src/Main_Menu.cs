/*
 * Drives the main menu. Its buttons load the level-selection scene, open external pages, toggle
 * the music and the global sound, swap the settings panel with the rest of the canvas, and confirm
 * quitting. Escape shows an ad and then the quit prompt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Main_Menu : MonoBehaviour {
	public GameObject Quit;
	public GameObject Music_Game, Music_On, music_off, sound_on, sound_off, setting_panel, other_Canves;
	public AudioSource music;

	// Use this for initialization
	void Start () {
		// Caches the music source once, so musicON and musicOFF need Music_Game to carry an
		// AudioSource.
		music = Music_Game.GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			
			AdsManager.Instance.ShowUnityAddAndAdmob();
			Quit.SetActive(true);
				
			
		}
	}
	public void play()
	{
		Application.LoadLevel (1);
	}
	public void more()
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=1234567890123456789&hl=en");
	}
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.CyteMex.Elite&hl=en");
	}
	public void share()
	{
		Application.OpenURL ("https://www.facebook.com");
	}
	public void musicON()
	{
		// Each toggle hides its own button and shows the opposite one, so only one button of each
		// pair is visible after a press.
		Music_On.SetActive (false);
		music_off.SetActive (true);
		music.Play (); 
	}
	public void musicOFF()
	{
		Music_On.SetActive (true);
		music_off.SetActive (false);
		music.Pause ();
	}
	public void SoundON()
	{
		// AudioListener.volume is global, so turning the sound off also silences the music source.
		AudioListener.volume = 1;
		sound_on.SetActive (false);
		sound_off.SetActive (true);
	}
	public void soundOFF()
	{
		sound_off.SetActive (false);
		sound_on.SetActive (true); 
		AudioListener.volume = 0;
	}
	public void Setting_pnl()
	{
		setting_panel.SetActive (true);
		other_Canves.SetActive (false);
	}
	public void cross_pnl()
	{
		setting_panel.SetActive (false);
		other_Canves.SetActive (true);
	}
	public void Yes()
	{
		Application.Quit();
	}
	public void No()
	{
		Quit.SetActive(false);
	}
}

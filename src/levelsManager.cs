/*
 * Runs a gameplay level. Start reads the saved level number, activates that level's object and
 * sets its countdown and enemy count, and a repeating call ticks the timer once a second. Update
 * shows the remaining enemies and the time, fails the level when the time runs out, and pauses on
 * Escape. The static cmp flag, also set by other scripts, marks the level finished and blocks a
 * further fail or pause.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class levelsManager : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives a scene load; Start clears it each time this scene loads.
	/// </summary>
	public static bool cmp;
	public GameObject ToBecontinue;
	public GameObject levelComplete, levelfailed, levelpaus, Cf2, FpsPlayer, Quit;

	public Text timertext;
	public int starttime;

	public Text enemycount;
	public GameObject level1, level2, level3, level4, level5;
	public void Awake()
	{
	}
	void Start()
	{
		// InvokeRepeating runs on scaled time, so the countdown halts while timeScale is zero
		// during a pause, fail or completion.
		InvokeRepeating("DecrementTimer", 1f, 1f);
		cmp = false;
		if (PlayerPrefs.GetInt("levels") == 1)
		{
			AudioListener.volume = 1;
			level1.SetActive(true);
			starttime = 120;
			// enemiesLeft is static on CharacterDamage; each level's block sets its count, and
			// Update shows it against the same total.
			CharacterDamage.enemiesLeft = 1;
		}
		if (PlayerPrefs.GetInt("levels") == 2)
		{
			starttime = 150;
			CharacterDamage.enemiesLeft = 3;
			AudioListener.volume = 1;
			level2.SetActive(true);
		}
		if (PlayerPrefs.GetInt("levels") == 3)
		{
			starttime = 210;
			CharacterDamage.enemiesLeft = 4;
			AudioListener.volume = 1;
			level3.SetActive(true);
		}
		if (PlayerPrefs.GetInt("levels") == 4)
		{
			starttime = 160;
			CharacterDamage.enemiesLeft = 4;
			AudioListener.volume = 1;
			level4.SetActive(true);
		}
		if (PlayerPrefs.GetInt("levels") == 5)
		{
			starttime = 180;
			CharacterDamage.enemiesLeft = 5;
			AudioListener.volume = 1;
			level5.SetActive(true);
		}
	}
	public void DecrementTimer()
	{
		// Stopping at zero keeps the timer from going negative.
		if (starttime > 0)
		{
			starttime--;
		}
	}
	void Update()
	{
		if (PlayerPrefs.GetInt("levels") == 1)
		{
			enemycount.text = CharacterDamage.enemiesLeft + "/1";
		}
		if (PlayerPrefs.GetInt("levels") == 2)
		{
			enemycount.text = CharacterDamage.enemiesLeft + "/3";
		}
		if (PlayerPrefs.GetInt("levels") == 3)
		{
			enemycount.text = CharacterDamage.enemiesLeft + "/4";
		}
		if (PlayerPrefs.GetInt("levels") == 4)
		{
			enemycount.text = CharacterDamage.enemiesLeft + "/4";
		}
		if (PlayerPrefs.GetInt("levels") == 5)
		{
			enemycount.text = CharacterDamage.enemiesLeft + "/5";
		}
		// Once the timer reaches zero the level fails once: failed sets cmp.
		if (starttime <= 0 && !cmp)
		{
			failed();

		}
		// Example: starttime 125 gives minutes 2 and seconds 5, and since 5 is below 10 the text
		// reads 2:05; starttime 130 gives 2:10.
		float n = starttime;
		string minutes = ((int)n / 60).ToString();
		string seconds = (n % 60).ToString("0");

		if (n % 60 < 10)
		{
			timertext.text =  minutes + ":0" + seconds;
		}
		else
		{
			timertext.text = minutes + ":" + seconds;
		}
		if (Input.GetKeyDown(KeyCode.Escape)&& !cmp)
			paus();
	}
	public void BckToMenu()
	{
		// Time and audio are restored first because both keep their values across scene loads, so
		// the menu would otherwise open frozen and silent.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.LoadLevel(0);
	}
	public void Complete()
	{
		AdsManager.Instance.ShowUnityAddAndAdmob();
		cmp = true;
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Cf2.SetActive(false);
		FpsPlayer.SetActive(false);
		levelComplete.SetActive(true);

		// Level 5 is the last, so nothing is unlocked past 5 and a continuation screen appears
		// instead.
		if (PlayerPrefs.GetInt("levels") == 5)
		{
			ToBecontinue.SetActive(true);
		}
		else
		{
			// This unlocks the level after this one in the selection menu, and keeps any later
			// level already unlocked.
			PlayerPrefs.SetInt("unlocked", Mathf.Max(PlayerPrefs.GetInt("unlocked"), PlayerPrefs.GetInt("levels") + 1));
			CharacterDamage.componhit = true;
		}
	}
	public void failed()
	{
		AdsManager.Instance.ShowUnityAddAndAdmob();
		cmp = true;
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Cf2.SetActive(false);
		FpsPlayer.SetActive(false);
		levelfailed.SetActive(true);
	}
	public void paus()
	{
		// Unlike failed and Complete, paus leaves cmp unset, so resume only has to undo what this
		// method changed.
		AdsManager.Instance.ShowUnityAdd();
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Cf2.SetActive(false);
		FpsPlayer.SetActive(false);
		levelpaus.SetActive(true);
	}
	public void resume()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Cf2.SetActive(true);
		FpsPlayer.SetActive(true);
		levelpaus.SetActive(false);
	}
	public void Restart()
	{
		AudioListener.volume = 1;
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	public void next()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.LoadLevel(0);
	}
}

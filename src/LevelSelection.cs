using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
	public GameObject loading;
	public GameObject Unlock2, Unlock3, Unlock4, Unlock5, Music_O;
	public bool fillon;
	public GameObject fillimage;
	void Awake()
	{
	}
	void Start()
	{
		fillon = false;
		// "unlocked" holds the highest unlocked level, so value n hides the lock overlays for levels
		// 2 through n. Any value outside 2..5, including the default 0, leaves all locks showing.
		if (PlayerPrefs.GetInt("unlocked") == 2)
		{
			Unlock2.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlocked") == 3)
		{
			Unlock2.SetActive(false);
			Unlock3.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlocked") == 4)
		{
			Unlock2.SetActive(false);
			Unlock3.SetActive(false);
			Unlock4.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlocked") == 5)
		{
			Unlock2.SetActive(false);
			Unlock3.SetActive(false);
			Unlock4.SetActive(false);
			Unlock5.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update()
	{
		if (fillon)
		{
			// The fill grows with game time, so it is full when the five-second load fires.
			fillimage.GetComponent<Image>().fillAmount += Time.deltaTime / 5f;
		}
		if (Input.GetKey(KeyCode.Escape))
		{
			Home();
		}
	}
	public void level1()
	{
		fillon = true;
		Invoke("load", 5f);
		// Selecting a level saves its number in "levels", and the gameplay scene reads it to choose
		// which level to build; the unlock progress in "unlocked" stays.
		PlayerPrefs.SetInt("levels", 1);
		AdsManager.Instance.ShowInterstitial();
		loading.SetActive(true);
	}
	public void level2()
	{
		fillon = true;
		Invoke("load", 5f);
		PlayerPrefs.SetInt("levels", 2);
		AdsManager.Instance.ShowInterstitial();
		loading.SetActive(true);
	}
	public void level3()
	{
		fillon = true;
		Invoke("load", 5f);
		PlayerPrefs.SetInt("levels", 3);
		AdsManager.Instance.ShowInterstitial();
		loading.SetActive(true);
	}
	public void level4()
	{
		fillon = true;
		Invoke("load", 5f);
		PlayerPrefs.SetInt("levels", 4);
		AdsManager.Instance.ShowInterstitial();
		loading.SetActive(true);
	}
	public void level5()
	{
		fillon = true;
		Invoke("load", 5f);
		PlayerPrefs.SetInt("levels", 5);
		AdsManager.Instance.ShowInterstitial();
		loading.SetActive(true);
	}
	public void Home()
	{
		Application.LoadLevel(0);
	}
	public void load()
	{
		// Every level shares scene 2; levelsManager activates the right level object from the
		// saved number.
		SceneManager.LoadScene(2);
	}
}

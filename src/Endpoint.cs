/*
 * Three seconds after a Player-tagged object enters the trigger, delay marks the level finished
 * through levelsManager.cmp, stops time and audio, shows the completion screen and hides the
 * player objects.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Endpoint : MonoBehaviour {
	public GameObject complete;
	public GameObject Cf2;
	public GameObject FpsPlayer;
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			Invoke("delay",3f);
		}
	}
	public void delay()
	{
		levelsManager.cmp = true;
		AudioListener.volume = 0;
		Time.timeScale = 0;
		print("complete");
		complete.SetActive(true);
		Cf2.SetActive(false);
		FpsPlayer.SetActive(false);
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

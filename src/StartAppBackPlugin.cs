using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartAppWrapper.loadAd (); // load the back ad
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			// Exit only happens when the plugin reports that it did not handle the back press.
			if (!StartAppWrapper.onBackPressed (gameObject.name)) 
			{
				exit ();
			}
		}
	}

	private void exit()
	{
		Application.Quit ();
	}
}

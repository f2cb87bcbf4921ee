using UnityEngine;

public class DialogBox : MonoBehaviour {
	public GameObject Dilogbox;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && Dilogbox)
		{
			dilog();
		}
	}
	public void dilog()
	{
		Dilogbox.SetActive(true);
		// The dialog object is destroyed after five seconds; a later entry finds it gone.
		Destroy(Dilogbox, 5.0f);
	}
}

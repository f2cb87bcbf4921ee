using UnityEngine;
using UnityEngine.SceneManagement;
// This script will move player gameobject in selected location
public class playerAwake : MonoBehaviour {
	// this one move gameObgect which vary in every scene
	public GameObject playerr;
	//it takes playerPosition
	public GameObject playerPosition ;
	/// <summary>
	/// This teleports playerr to the marker's position; the printed x is this script's own object,
	/// not the moved one.
	/// </summary>
	void mover(){
		// this line move our gameobject
		playerr.transform.position = playerPosition.transform.position;
		// this line shows current transform
		print (transform.position.x);
	}
	// Use this for initialization
	void Start () {
		mover();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

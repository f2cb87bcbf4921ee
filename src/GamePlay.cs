using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// Holds no behaviour; Start and Update are empty.
/// </summary>
public class GamePlay : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

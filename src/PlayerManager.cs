using UnityEngine;

public class PlayerManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only colliders tagged Destination are reported, and reaching one just logs the level as
	/// complete.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag ("Destination")) {
			Debug.Log ("LEVEL COMPLETE");
		}
	}

}

/*
 * Keeps one instance of this object alive across scene loads. On the first launch it also writes
 * the default level data to PlayerPrefs: lock flags and destination counts for levels 1 to 15.
 * Level 1 starts unlocked (0) and the rest start locked (1). GameManager reads the destination
 * counts as the number of deliveries each level needs.
 */
using UnityEngine;

public class GlobalGameObject_Script : MonoBehaviour {

	private static GlobalGameObject_Script instance = null;

	void Awake(){
		// If an instance already exists, a copy brought in by a later scene load destroys itself
		// at once, so the first one stays the only one.
		if(instance)
		{
			DestroyImmediate(gameObject);
		}else
		{
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}

	void Start () {
		// This key only marks that the defaults have been written. If it is deleted, the next
		// launch rewrites every lock flag to the defaults and relocks unlocked levels.
		if (PlayerPrefs.HasKey ("settingsDone276833")) {
			//already Set
		}else
		{
			PlayerPrefs.SetInt ("settingsDone276833", 2000);

			PlayerPrefs.SetInt ("level1Locked", 0);
			PlayerPrefs.SetInt ("level2Locked", 1);
			PlayerPrefs.SetInt ("level3Locked", 1);
			PlayerPrefs.SetInt ("level4Locked", 1);
			PlayerPrefs.SetInt ("level5Locked", 1);
			PlayerPrefs.SetInt ("level6Locked", 1);
			PlayerPrefs.SetInt ("level7Locked", 1);
			PlayerPrefs.SetInt ("level8Locked", 1);
			PlayerPrefs.SetInt ("level9Locked", 1);
			PlayerPrefs.SetInt ("level10Locked", 1);
			PlayerPrefs.SetInt ("level11Locked", 1);
			PlayerPrefs.SetInt ("level12Locked", 1);
			PlayerPrefs.SetInt ("level13Locked", 1);
			PlayerPrefs.SetInt ("level14Locked", 1);
			PlayerPrefs.SetInt ("level15Locked", 1);

			PlayerPrefs.SetInt ("level1Destination", 1);
			PlayerPrefs.SetInt ("level2Destination", 1);
			PlayerPrefs.SetInt ("level3Destination", 1);
			PlayerPrefs.SetInt ("level4Destination", 1);
			PlayerPrefs.SetInt ("level5Destination", 1);

            PlayerPrefs.SetInt("level6Destination", 2);
            PlayerPrefs.SetInt("level7Destination", 2);
            PlayerPrefs.SetInt("level8Destination", 2);
            PlayerPrefs.SetInt("level9Destination", 2);
            PlayerPrefs.SetInt("level10Destination", 2);

            PlayerPrefs.SetInt("level11Destination", 3);
            PlayerPrefs.SetInt("level12Destination", 3);

            PlayerPrefs.SetInt("level13Destination", 1);
            PlayerPrefs.SetInt("level14Destination", 1);
            PlayerPrefs.SetInt("level15Destination", 1);


            PlayerPrefs.Save ();
		}

		DontDestroyOnLoad (gameObject);

	}

	void OnDestroy(){
		if(instance == this)
		{
			instance = null;
		}
	}
}

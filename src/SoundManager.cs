using UnityEngine;

//DRAG THIS TO THE LEVEL MANAGER

public class SoundManager : MonoBehaviour {

	private static SoundManager instance = null;
	public AudioClip soundToPlay;
	
	void Awake()
	{
		// Keeps one instance across scenes, so the menus always find a single SoundManager by
		// name.
		if(instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}
	
	// Use this for initialization
	void Start ()
	{   	
		
		DontDestroyOnLoad(gameObject);
		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	void OnDestroy()
	{
		if (instance == this) {
			instance = null;
		}
	}
	
	public void playSound()
	{

		// The clip is reassigned and restarted, so a new click cuts off one still playing.
		GetComponent<AudioSource>().clip = soundToPlay;
		GetComponent<AudioSource>().Play();
	}

}

using UnityEngine;

//DRAG THIS TO THE LEVEL MANAGER

public class MusicManager : MonoBehaviour {

    private static MusicManager instance = null;
    public AudioClip[] songs;
    public int currentSong;

    void Awake()
    {
        // Keeps one instance across scene loads: a copy arriving with a later scene is destroyed
        // at once.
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
        // Whenever playback stops, the current song restarts, so music loops; the modulo keeps the
        // index in range, e.g. currentSong 5 with 3 songs plays index 2.
        if(!GetComponent<AudioSource>().isPlaying) {
            currentSong %= (songs.Length);
            GetComponent<AudioSource>().clip = songs[currentSong];
            GetComponent<AudioSource>().Play();
        }
	}

    void OnDestroy()
    {
        if (instance == this) {
            instance = null;
		}
    }

    // Pausing also stops Update, so the paused song is not restarted; resuming carries it on.
    public void pauseMusic()
    {
        enabled = false;
        gameObject.GetComponent<AudioSource>().Pause();
    }

    public void resumeMusic()
    {
        enabled = true;
        gameObject.GetComponent<AudioSource>().UnPause();
    }

    public void changeMusic()
    {
        GetComponent<AudioSource>().Stop();
        // Moves to the next song and wraps to the first after the last.
        if(currentSong < songs.Length-1) {
            currentSong++;
        } else {
            currentSong = 0;
        }
        GetComponent<AudioSource>().clip = songs[currentSong];
        GetComponent<AudioSource>().Play();
    }
}

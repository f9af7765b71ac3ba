/*
 * Drives two on/off switches in a settings panel, told apart by the name of the GameObject
 * carrying the script: "setting_music" or "setting_sound". State lives in the static flags
 * musicPause and sound_pau, so every instance reads the same value and it outlives the object.
 * Awake moves each switch's knob child to x = 0.61 (on) or -0.61 (off) to match the flags, and for
 * music also plays or pauses the AudioSource on "nhacnen". OnMouseDown flips a flag, moves the
 * knob, swaps its sprite and, for music only, changes playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnSound : MonoBehaviour
{

    /// <summary>
    /// True means the sound switch is in its off position; nothing here mutes audio based on it.
    /// </summary>
    public static bool sound_pau;
    public Sprite musicoff;
    public Sprite musicOn;
    Sprite oldSprite;
    SpriteRenderer sprender;
    int thisLevel;
    /// <summary>
    /// True means background music is paused; false is the default, on.
    /// </summary>
    public static bool musicPause =false ;

    // Use this for initialization
    void Awake()
    {

        // Requires a SpriteRenderer on this object; without one the next line throws.
        sprender = this.GetComponent<SpriteRenderer>();
        oldSprite = sprender.sprite;
        if (this.name == "setting_music")
        {
            if (!musicPause)
            {
                // GameObject.Find only returns active objects, so "setting_click_all" must be
                // active when Awake runs.
                Transform  sprPause = GameObject.Find("setting_click_all").transform.FindChild("click_music_main1").transform.FindChild("setting_sound_music").transform;
                sprPause.transform.localPosition = new Vector3(0.61f, 0, 0);
                GameObject MusicSound = GameObject.Find("nhacnen");
               
				// Play restarts a source that is already playing, so the check keeps the track
				// running unbroken when the panel is rebuilt.
				if(MusicSound != null && !MusicSound.GetComponent<AudioSource>().isPlaying)
				{
                	MusicSound.GetComponent<AudioSource>().Play();
				}
               
            }
            else
            {
               
                Transform  sprPause = GameObject.Find("setting_click_all").transform.FindChild("click_music_main1").transform.FindChild("setting_sound_music").transform;
                sprPause.transform.localPosition = new Vector3(-0.61f, 0, 0);
                GameObject MusicSound = GameObject.Find("nhacnen");
               
				if(MusicSound != null)
				{
					MusicSound.GetComponent<AudioSource>().Pause();
				}
            }
        }
        
        if (this.name == "setting_sound")
        {

            if (!sound_pau)
            {
                 Transform sprPause = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform.FindChild("setting_sound_sound").transform;
                 sprPause.transform.localPosition = new Vector3(0.61f, 0, 0);
               
            }
            else
            {
               
                  Transform sprPause = GameObject.Find("setting_click_all").transform.FindChild("click_sound_main1").transform.FindChild("setting_sound_sound").transform;
                  sprPause.transform.localPosition = new Vector3(-0.61f, 0, 0);
                 
            }
        }
        
    }

    void Start()
    {
        
        
       
    }

	// Update is called once per frame
	void Update () {

       	
	}

	void OnMouseDown()
	{
        if (this.name == "setting_music") {
            // The flag flips before the branch, so false here means the music was just turned back
            // on.
            musicPause = !musicPause;
            if (!musicPause) {
                Transform sprPause = GameObject.Find ("click_music_main1").transform.FindChild ("setting_sound_music").transform;
                sprPause.transform.localPosition = new Vector3 (0.61f, 0, 0);
                Transform musicPlay = GameObject.Find ("nhacnen").transform;
                // Volume returns to 1 because the off branch sets it to 0.
                musicPlay.GetComponent<AudioSource> ().volume = 1;
                musicPlay.GetComponent<AudioSource> ().Play ();
                sprPause.gameObject.GetComponent<SpriteRenderer> ().sprite = musicOn;
            } else {
                Transform sprPause = GameObject.Find ("click_music_main1").transform.FindChild ("setting_sound_music").transform;
                sprPause.transform.localPosition = new Vector3 (-0.61f, 0, 0);
                Transform musicPlay = GameObject.Find ("nhacnen").transform;
				musicPlay.GetComponent<AudioSource> ().volume = 0;
				musicPlay.GetComponent<AudioSource> ().Pause ();
                sprPause.gameObject.GetComponent<SpriteRenderer> ().sprite = musicoff;
            }
        }
		
        if (this.name == "setting_sound") {
            // The flag still holds the old state here, so false means the sound is being switched
            // off.
            if (!sound_pau) {
                Transform sprPause = GameObject.Find ("click_sound_main1").transform.FindChild ("setting_sound_sound").transform;
                sprPause.transform.localPosition = new Vector3 (-0.61f, 0, 0);
                sound_pau = true;
                sprPause.gameObject.GetComponent<SpriteRenderer> ().sprite = musicoff;
            } else {
                Transform sprPause = GameObject.Find ("click_sound_main1").transform.FindChild ("setting_sound_sound").transform;
                sprPause.transform.localPosition = new Vector3 (0.61f, 0, 0);
                sound_pau = false;
                sprPause.gameObject.GetComponent<SpriteRenderer> ().sprite = musicOn;
            }
        }
	}
}

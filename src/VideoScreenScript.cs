/*
 * Steps through a snail, an earthworm and an ant in turn. Start hides all but video1 and takes
 * five AudioSources from this object, in order, as dialogues. A click on an animal counts only
 * when not paused and once that animal's dialogue has finished. Each click disables the animal's
 * collider, so each responds once. Snail leads to OffVideo, earthworm to OffVideo2, and ant to
 * nextButton, which shows FourthScene.
 */
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.SceneManagement;

public class VideoScreenScript : MonoBehaviour {
    AudioSource Dialogue9;
    AudioSource Dialogue10;
    AudioSource Dialogue11;
    public GameObject current;
    public GameObject next;
    AudioSource Dialogue11P2;
    AudioSource dialogue12;
    public GameObject SnailVideo;
    public GameObject EarthWormVideo;

    public GameObject video1;
    public GameObject video2;
    public GameObject thirdAnt;
    public GameObject FourthScene;
    public GameObject antScreen;
    public GameObject NextButton;

    public GameObject snailTapText;
    public GameObject EwTapText;
    public GameObject antTapText;
    // Use this for initialization
    void Start () {
        antTapText.SetActive(false);
        EwTapText.SetActive(false);
        snailTapText.SetActive(false);
        video1.SetActive(true);
        video2.SetActive(false);
        NextButton.SetActive(false);
        thirdAnt.SetActive(false);
        FourthScene.SetActive(false);
        SnailVideo.SetActive(false);
        antScreen.SetActive(false);
        EarthWormVideo.SetActive(false);
        AudioSource[] audios;
        // Component order sets each role, from index 0 for Dialogue9 to index 4 for dialogue12;
        // fewer than five AudioSources throws here.
        audios = GetComponents<AudioSource>();
        Dialogue9 = audios[0];
        Dialogue10 = audios[1];
        Dialogue11 = audios[2];
        Dialogue11P2 = audios[3];
        dialogue12 = audios[4];

    }
	
	// Update is called once per frame
	void Update () {


        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);        
		RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);  //unity2D raycast
        if (hit.collider != null && hit.collider.gameObject != null && !Play_pause.pause_bool)
        {
			if (Input.GetMouseButtonDown(0) && hit.collider.name == "Snail" && !Dialogue9.isPlaying)
            {
                snailTapText.SetActive(false);
                SnailVideo.SetActive(true);
				// With its collider off, later raycasts no longer hit the snail.
				hit.collider.enabled = false;

                // The snail clip shows for 2 s before OffVideo moves on to the earthworm.
                Invoke("OffVideo", 2f);
            }
			if (Input.GetMouseButtonDown(0) && hit.collider.name == "EarthWorm" && !Dialogue10.isPlaying)
            {
                EwTapText.SetActive(false);
                EarthWormVideo.SetActive(true);
				hit.collider.enabled = false;

                Invoke("OffVideo2", 2f);
            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "ant"&& !Dialogue11.isPlaying)
            {
                antTapText.SetActive(false);
                antScreen.SetActive(true);
                // Dialogue11P2 plays once the ant is tapped, and nextButton follows 10 s later.
                Dialogue11P2.Play();
				hit.collider.enabled = false;
                Invoke("nextButton", 10);


            }

        }


    }

    void OffVideo()
    {
        SnailVideo.SetActive(false);
        // Playing Dialogue10 also holds back the EarthWorm click until it ends.
        Dialogue10.Play();
        video1.SetActive(false);
        video2.SetActive(true);
    }
    void OffVideo2()
    {
        // Dialogue11 likewise gates the ant click; EarthWormVideo stays active here.
        Dialogue11.Play();
        video2.SetActive(false);
        thirdAnt.SetActive(true);
    }
    void nextButton()
    {
        video1.SetActive(false);
        video2.SetActive(false);
        thirdAnt.SetActive(false);
        FourthScene.SetActive(true);
        // dialogue12 plays as FourthScene appears.
        dialogue12.Play();
    }



}

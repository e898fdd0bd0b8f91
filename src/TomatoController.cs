/*
 * Switches between the two tomato rounds. Start shows round1 and stores this object's second
 * AudioSource as the static Splash that both HiddenCollider scripts play. Update polls their
 * static counters. Two seconds after a counter reaches 0, it calls nextPart for round one or
 * nextScene for round two.
 */
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TomatoController : MonoBehaviour {
    public GameObject round1;
    public GameObject round2;
    public GameObject current;
    public GameObject next;
    public static AudioSource Splash;
	// Use this for initialization
	void Start () {
        AudioSource[] audios;
        audios = GetComponents<AudioSource>();
        // Index 1, so this object needs at least two AudioSources.
        Splash = audios[1];
        round1.SetActive(true);
        round2.SetActive(false);

    }
	
	// Update is called once per frame
	void Update () {

        if (HiddenCollider.tomatoCount == 0)
        {
            Invoke("nextPart", 2);
        }
        if (HiddenCollider2.tomatoCount2 == 0)
        {
            Invoke("nextScene",2);
        }
	}

    void nextPart()
    {
		print ("score" + HiddenCollider.VertScore);
        round1.SetActive(false);
        round2.SetActive(true);
    }

    void nextScene()
    {
		// Final scores are copied into marks_calc_fungy before the scene is swapped.
		marks_calc_fungy.invert = HiddenCollider.InVertScore;

		marks_calc_fungy.vert = HiddenCollider.VertScore;
        current.SetActive(false);
        next.SetActive(true);
    }

 
}

/*
 * Plays this object's child dialogues "Dialogue2" and "Dialogue3" back to back. Each one is active
 * for its audio clip length plus one second. Then this object is deactivated and next_scene is
 * activated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scene2_chap3 : MonoBehaviour
{
  private float dialogue_time;
  private GameObject d1;
  public GameObject next_scene;
  private bool dialogue_playing;

  // Use this for initialization
  void Start()
  {
    dialogue_playing = true;
    StartCoroutine(PlayDialogue("Dialogue2"));
  }

  // Update is called once per frame
  void Update()
  {

  }

  IEnumerator PlayDialogue(string dialogue_name)
  {

    // FindChild looks up a direct child of this object by name, and the AudioSource sits on that
    // child's first child.
    d1 = gameObject.transform.FindChild(dialogue_name).gameObject;

    d1.SetActive(true);

    dialogue_time = d1.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
    yield return new WaitForSeconds(dialogue_time + 1.0f);
    d1.SetActive(false);

    //second dialogue 

    d1 = gameObject.transform.FindChild("Dialogue3").gameObject;

    d1.SetActive(true);

    dialogue_time = d1.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
    // The wait adds one second to the clip, so a 3-second clip keeps Dialogue3 visible for 4
    // seconds.
    yield return new WaitForSeconds(dialogue_time + 1.0f);
    d1.SetActive(false);
    dialogue_playing = false;

    // go to scene 3

    gameObject.SetActive(false);
    next_scene.SetActive(true);



  }



}

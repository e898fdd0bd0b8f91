/*
 * Plays two dialogues in a row and then hands over to next_scene. Each dialogue is a child of
 * dialogues, and that child's first child carries the AudioSource. A dialogue stays active for its
 * clip length plus one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scene1_script : MonoBehaviour
{
  public GameObject dialogues;
  private float dialogue_time;
  private bool dialogue_playing;
  public GameObject next_scene;

  // Use this for initialization
  void Start()
  {
    dialogue_playing = true;
    // Starting at index 0 plays child 0 and then child 1; any other start index would play only
    // that one child.
    StartCoroutine(PlayDialogue(0));
  }

  // Update is called once per frame
  void Update()
  {

  }

  IEnumerator PlayDialogue(int dialogue_no)
  {

    dialogues.transform.GetChild(dialogue_no).gameObject.SetActive(true);
    GameObject d1 = dialogues.transform.GetChild(dialogue_no).gameObject;
    // With a 4-second clip, the dialogue stays visible for 5 seconds.
    dialogue_time = d1.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
    yield return new WaitForSeconds(dialogue_time + 1.0f);
    dialogues.transform.GetChild(dialogue_no).gameObject.SetActive(false);

    //  if dialogue 1, play dialogue 2
    if (dialogue_no == 0)
    {
      dialogues.transform.GetChild(1).gameObject.SetActive(true);
      d1 = dialogues.transform.GetChild(1).gameObject;
      dialogue_time = d1.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
      yield return new WaitForSeconds(dialogue_time + 1.0f);
      dialogues.transform.GetChild(1).gameObject.SetActive(false);
    }
    dialogue_playing = false;
    // The coroutine keeps running until its next yield, so next_scene is still activated after
    // this object is switched off.
    gameObject.SetActive(false);
    next_scene.SetActive(true);
  }
}

/*
 * Shows the first entry of screen_name at start, then after 19 seconds hides it and shows the
 * second, so screen_name needs at least two entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Chp2_assesment : MonoBehaviour
{
  AudioSource audio;
  public GameObject audio_play;
  private bool play_once = true;
  public GameObject[] screen_name;

  // Use this for initialization
  void Start()
  {

    foreach (Transform child in this.transform)
    {
      // audio is fetched once per child, so it stays unset if this object has no children.
      audio = GetComponent<AudioSource>();

      print("Foreach loop: " + child);

    }

    screen_name[0].SetActive(true);
    StartCoroutine(scene());

  }

  // Update is called once per frame
  void Update()
  {

  }

  IEnumerator scene()
  {
    yield return new WaitForSeconds(19f);
    screen_name[0].SetActive(false);
    screen_name[1].SetActive(true);

  }
}

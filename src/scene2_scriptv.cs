/*
 * While chap2_fight.hud_sel is 0, each frame starts a coroutine. Three seconds later, the
 * coroutine clears Chapter2_main.instruction_bool, destroys the object named "virus_red(Clone)"
 * and switches from this object to next_scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scene2_scriptv : MonoBehaviour
{
  // Use this for initialization
  public GameObject dialogues;
  private float dialogue_time;
  private bool dialogue_playing;
  public GameObject next_scene;

  void Start()
  {
    dialogue_playing = true;
  }

  // Update is called once per frame
  void Update()
  {
    if (chap2_fight.hud_sel == 0)
    {
     
    // A new coroutine starts on every frame the condition holds. The first one to finish
    // deactivates this object, which stops the rest.
    StartCoroutine(PlayDialogue() );
    }
   

  }

  IEnumerator PlayDialogue()
  {
    
    yield return new WaitForSeconds(3f);
    Chapter2_main.instruction_bool = false;
    print(GameObject.Find("virus_red(Clone)"));
    Destroy(GameObject.Find("virus_red(Clone)"));
    gameObject.SetActive(false);
    next_scene.SetActive(true);
  }


}

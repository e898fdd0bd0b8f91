/*
 * Counts drops of a dragged item onto this object's trigger. When the mouse is released over the
 * trigger while not paused, one drop is counted and a dialogue coroutine starts. The coroutine
 * fades shoot_items out, swaps mani's sprite for the drop number, and shows a named dialogue for
 * its clip length plus one second. It then brings shoot_items back with the next sprite. After the
 * fifth drop it hides mani and the instruction, and after its dialogue it sets
 * Animation_events_chap2.other_bool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dragndrop_virus : MonoBehaviour
{

  public GameObject dialogues;
  private float dialogue_time;
  private GameObject d1;
  public Sprite[] items_sprite;
  public Sprite[] mani_sprite;
  public GameObject shoot_items;
  public GameObject mani;
  private int items_count;
  SpriteRenderer spriteRenderer;
  public GameObject instruction;
  /// <summary>
  /// Set on trigger enter, cleared on exit, and also cleared after a counted release, so one
  /// overlap counts only once.
  /// </summary>
  bool items_bool;
  private bool last_d_check;


  // Use this for initialization
  void Start()
  {

    last_d_check = false;
    items_bool = false;
    items_count = 0;
  }

  // Update is called once per frame
  void Update()
  {
    if (Input.GetMouseButtonUp(0) && !Play_pause.pause_bool)
    {
      if (items_bool)
      {

        items_count++;
        print(items_count);

        // Drops 1, 3 and 4 play Dialogue40, drop 2 plays Dialogue39 and drop 5 plays Dialogue41;
        // counts above 5 start no coroutine.
        if (items_count == 1 || items_count == 3 || items_count == 4)
        {

          print(items_count);
          StartCoroutine(play_dialogue("Dialogue40", items_count));
        }
        else if (items_count == 2)
        {

          StartCoroutine(play_dialogue("Dialogue39", items_count));
        }
        else if (items_count == 5)
        {

          StartCoroutine(play_dialogue("Dialogue41", items_count));
        }
        items_bool = false;

      }

    }



  }

  void OnTriggerEnter2D(Collider2D other)
  {
    items_bool = true;


  }

  void OnTriggerExit2D()
  {
    items_bool = false;
  }


  IEnumerator play_dialogue(string dialogue_name, int items_count)
  {

    LeanTween.alpha(shoot_items, 0f, 1f).setDelay(1f);
    yield return new WaitForSeconds(2f);
    spriteRenderer = mani.GetComponent<SpriteRenderer>();

    if (items_count == 5)
    {
      yield return new WaitForSeconds(1.5f);
      mani.SetActive(false);
      instruction.SetActive(false);
    }
    else
    {
      // The pre-decrement picks this drop's sprite, so drop 3 uses mani_sprite[2]. The increment
      // restores the local count to 3 for the items_sprite lookup.
      spriteRenderer.sprite = mani_sprite[--items_count];
      items_count++;
    }

    if (dialogue_name == "Dialogue41")
    {

      // For Dialogue41 the AudioSource is read from the dialogue's first child instead of the
      // dialogue object itself.
      d1 = dialogues.transform.FindChild(dialogue_name).gameObject.transform.GetChild(0).gameObject;
      last_d_check = true;
    }
    else
    {

      d1 = dialogues.transform.FindChild(dialogue_name).gameObject;
    }

    dialogue_time = d1.GetComponent<AudioSource>().clip.length;
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(true);


    yield return new WaitForSeconds(dialogue_time + 1.0f);
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(false);

    spriteRenderer = shoot_items.GetComponent<SpriteRenderer>();
    // Indexed by drop count, so drop 1 shows items_sprite[1] and drop 5 needs at least six
    // entries.
    spriteRenderer.sprite = items_sprite[items_count];
    shoot_items.transform.localPosition = new Vector3(-873, 12, 1);
    LeanTween.alpha(shoot_items, 1f, 0.1f);


    if (last_d_check)
    {
      print("last dialogue");

      Animation_events_chap2.other_bool = true;


      last_d_check = false;
    }

  }
}

/*
 * Runs a timed sequence from Start. Figure 0 gives way to figure 1, whose sprite, scale and
 * position change in steps, and then figures 2 and 3 follow. Next, Dialogue36, Dialogue37,
 * Dialogue37_1 and Dialogue38 play in turn, each shown for its clip length plus one second.
 * Finally figure 3 is moved and enlarged while figure 4 and the instruction appear. figures needs
 * at least six entries and virus_sprite at least three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scene3_scriptv : MonoBehaviour
{

  public Sprite[] virus_sprite;
  public GameObject[] figures;
  SpriteRenderer spriteRenderer;
  public GameObject instruction;
  public GameObject dialogues;
  private float dialogue_time;
  private bool dialogue_playing;
  GameObject d1;

  /// <summary>
  /// Because this flag is static, it is shared by every instance and other scripts can read it
  /// without a reference.
  /// </summary>
  public static bool fire;


  // Use this for initialization
  void Start()
  {

    StartCoroutine(change_virus_size());
    fire = false;
  }

  // Update is called once per frame
  void Update()
  {
  }

  IEnumerator change_virus_size()
  {
    // The renderer is cached before figures[1] is activated. GetComponent also finds components on
    // inactive objects.
    spriteRenderer = figures[1].GetComponent<SpriteRenderer>();
    yield return new WaitForSeconds(3f);

    figures[0].SetActive(false);
    figures[1].SetActive(true);
    spriteRenderer.sprite = virus_sprite[0];
    yield return new WaitForSeconds(1.0f);

    spriteRenderer.sprite = virus_sprite[1];
    // The second sprite is shown 1.2 times larger at the left, and the third is shown at half size
    // near the bottom.
    figures[1].gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
    figures[1].transform.localPosition = new Vector3(-450, -65, 1);
    yield return new WaitForSeconds(5f);

    spriteRenderer.sprite = virus_sprite[2];
    figures[1].transform.localPosition = new Vector3(16, -420, 1);
    figures[1].gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);
    yield return new WaitForSeconds(2f);

    figures[1].SetActive(false);
    figures[2].SetActive(true);
    yield return new WaitForSeconds(1.0f);

    figures[2].SetActive(false);
    figures[3].SetActive(true);
    // Total delay before the dialogues is 3 + 1 + 5 + 2 + 1 = 12 seconds.
    figures[5].SetActive(false);

    StartCoroutine(PlayDialogue("Dialogue36"));


  }


  /// <summary>
  /// Each block looks up the dialogue by name under dialogues, reads the clip length from its first
  /// child, and waits that long plus one second before hiding it.
  /// </summary>
  IEnumerator PlayDialogue(string dialogue_name)
  {

    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(true);
    d1 = dialogues.transform.FindChild(dialogue_name).gameObject;
    dialogue_time = d1.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
    yield return new WaitForSeconds(dialogue_time + 1.0f);
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(false);
    dialogue_playing = false;

    //if first dialogue, second dialogue shows up too 
    dialogue_name = "Dialogue37";
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(true);
    d1 = dialogues.transform.FindChild(dialogue_name).gameObject;
    dialogue_time = d1.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
    yield return new WaitForSeconds(dialogue_time + 1.0f);
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(false);
    dialogue_playing = false;



    dialogue_name = "Dialogue37_1";
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(true);
    d1 = dialogues.transform.FindChild(dialogue_name).gameObject;
    dialogue_time = d1.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
    yield return new WaitForSeconds(dialogue_time + 1.0f);
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(false);
    dialogue_playing = false;

    dialogue_name = "Dialogue38";
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(true);
    d1 = dialogues.transform.FindChild(dialogue_name).gameObject;
    dialogue_time = d1.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
    yield return new WaitForSeconds(dialogue_time + 1.0f);
    dialogues.transform.FindChild(dialogue_name).gameObject.SetActive(false);
    dialogue_playing = false;

    // After the last dialogue, figure 3 is moved and doubled in scale.
    figures[3].gameObject.transform.localPosition = new Vector3(218, -105, 1);
    figures[3].gameObject.transform.localScale = new Vector3(2f, 2f, 2f);
    figures[4].SetActive(true);
    instruction.SetActive(true);
  }


}

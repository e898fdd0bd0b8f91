/*
 * Shows four plants that the user taps one at a time. An intro dialogue plays at Start while taps
 * are blocked. A plant tap runs zoom_plant, which enlarges that plant, hides the others, shows its
 * name, zoom bars and heading bar, and plays the dialogue with the plant's own index. When that
 * dialogue ends, initial_screen restores the overview. After all four plants are seen,
 * bg_screen[1] stays shown, and a tap on "next" hands over to next_scene. plant_tapped,
 * dialogue_playing and plant_seen link these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scene2_script : MonoBehaviour
{
    public GameObject[] bg_screen;
    public GameObject[] plants;
    private int plant_tapped;
    public GameObject zoom_bars;
    public GameObject[] headings_bars;
    public GameObject plant_name;
    public GameObject next_scene;
    public GameObject dialogues;
    private float dialogue_time;
    private bool dialogue_playing;
    private int plant_count;
    /// <summary>
    /// One 0/1 flag per plant; plant_count is recomputed from these on each tap.
    /// </summary>
    private int[] plant_seen;
    private GameObject dialogue_object;
    public GameObject[] instructions;
    // Start is called before the first frame update
    void Start()
    {
        bg_screen[0].SetActive(true); 
        // Set before the intro dialogue so plant taps are ignored until it ends.
        dialogue_playing = true;
        StartCoroutine(PlayDialogue(4));
        plant_seen = new int[4];
        for(int i = 0; i <= 3; i++) {
            plant_seen[i] = 0;
        }
    }

    /// <summary>
    /// Runs when a plant's dialogue ends: it restores the tapped plant's home position and scale,
    /// greys it, hides its zoom parts and heading bar, and shows all plants again.
    /// </summary>
    void initial_screen() {
        instructions[0].SetActive(true);
        // bg_screen[1], hidden while a plant is zoomed, returns once all four plants have been
        // seen.
        if(plant_count >= 4) {
            bg_screen[1].SetActive(true);
        }
        plants[plant_tapped].transform.GetComponent<Collider2D>().enabled = true;
        plant_name.GetComponent<TextMesh>().text = string.Empty;
        for (int i = 0; i <= 3; i++)
        {
            plants[i].SetActive(true);
        }
        plants[plant_tapped].transform.localScale = new Vector3(1,1,0);
        if(plant_tapped == 0) {
            plants[plant_tapped].transform.localPosition = new Vector3(-448,-16,1);
        }
        else if (plant_tapped == 1)
        {
            plants[plant_tapped].transform.localPosition = new Vector3(473,-16,1);
        }
        else if (plant_tapped == 2)
        {
            plants[plant_tapped].transform.localPosition = new Vector3(1,-368,1);
        }
        else if (plant_tapped == 3)
        {
            plants[plant_tapped].transform.localPosition = new Vector3(-12,334,1);
        }
        plants[plant_tapped].transform.GetChild(0).gameObject.SetActive(false);
        plants[plant_tapped].transform.GetChild(1).gameObject.SetActive(false);
        // Halving RGB greys out a plant that has already been viewed.
        plants[plant_tapped].GetComponent<Renderer>().material.color = new Color(0.5f,0.5f,0.5f,1);
        zoom_bars.transform.GetChild(0).gameObject.SetActive(false);
        zoom_bars.transform.GetChild(1).gameObject.SetActive(false);
        headings_bars[0].SetActive(false);
        // Rose and mango use headings_bars[2], and wheat and grass use headings_bars[1], matching
        // zoom_plant.
        if(plant_tapped == 0 || plant_tapped == 1) {
            headings_bars[2].SetActive(false);
        }
        else {
            headings_bars[1].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            if (hit.collider != null) {
                // Plant taps need dialogue_playing clear, so none works during the intro or a
                // plant's dialogue; "next" is not gated.
                if (hit.collider.name == "rose"&&!dialogue_playing)
                {   
                    plant_tapped = 0;
                    StartCoroutine(zoom_plant(plant_tapped));
                    
                }

                else if (hit.collider.name == "mango" && !dialogue_playing)
                {
                    plant_tapped = 1;
                    StartCoroutine(zoom_plant(plant_tapped));
                }

                else if (hit.collider.name == "wheat" && !dialogue_playing)
                {
                    plant_tapped = 2;
                    StartCoroutine(zoom_plant(plant_tapped));
                    
                }

                else if (hit.collider.name == "grass" && !dialogue_playing)
                {
                    plant_tapped = 3;
                    StartCoroutine(zoom_plant(plant_tapped));
                }

                else if(hit.collider.name == "next") {
                    this.gameObject.SetActive(false);
                    bg_screen[1].SetActive(false);
                    next_scene.SetActive(true);
                }
            }

        }
    }
    IEnumerator PlayDialogue(int dialogue_no) {
        dialogues.transform.GetChild(dialogue_no).gameObject.SetActive(true);

        // The intro dialogue 4 keeps its AudioSource on its first child; plant dialogues 0 to 3,
        // numbered like the plants, keep it on themselves.
        if (dialogue_no ==4) {
            dialogue_object = dialogues.transform.GetChild(dialogue_no).gameObject.transform.GetChild(0).gameObject;
        }
        else {
            dialogue_object = dialogues.transform.GetChild(dialogue_no).gameObject;
        }


        dialogue_time = dialogue_object.gameObject.GetComponent<AudioSource>().clip.length;
        // A 5 s clip keeps the dialogue on for 6 s.
        yield return new WaitForSeconds(dialogue_time+1);
        dialogues.transform.GetChild(dialogue_no).gameObject.SetActive(false);
        if(dialogue_no == 4) {
            instructions[0].SetActive(true);
        }
        dialogue_playing = false;
        // Plant dialogues return to the overview; the intro only shows the first instruction.
        if(dialogue_no != 4) {
            initial_screen();
        }
    }

    /// <summary>
    /// The parameter shares the field's name; Update assigns the field the same value first, so
    /// initial_screen later restores the right plant.
    /// </summary>
    IEnumerator zoom_plant(int plant_tapped) {
        plant_count = 0;
        plant_seen[plant_tapped] = 1;
        // Recounting from the flags keeps repeat taps from inflating the count: rose, mango, rose
        // gives 2.
        for(int i = 0; i <= 3; i++) {
            plant_count += plant_seen[i];
        }
        print(plant_tapped+":"+plant_count);
        if(plant_count >= 4) {
            bg_screen[1].SetActive(false);
        }
        
        
        
        instructions[0].SetActive(false);
        // Moves the plant and scales it to 1.5 over 1 s; the 1 s wait below lets the tween finish
        // before the name and bars appear.
        LeanTween.move(plants[plant_tapped],new Vector3(-689,-16,1),1);
        LeanTween.scale(plants[plant_tapped],new Vector3(1.5f,1.5f,0),1);
        plants[plant_tapped].transform.GetComponent<Collider2D>().enabled = false;
        for(int i = 0; i <= 3; i++) {
            if(i != plant_tapped) {
                plants[i].SetActive(false);
            }
        }
        yield return new WaitForSeconds(1);
        if(plant_tapped == 0) {
            plant_name.GetComponent<TextMesh>().text = "Rose";
        }
        else if(plant_tapped == 1) {
            plant_name.GetComponent<TextMesh>().text = "Mango";
        }
        else if (plant_tapped == 2)
        {
            plant_name.GetComponent<TextMesh>().text = "Wheat";
        }
        else if (plant_tapped == 3)
        {
            plant_name.GetComponent<TextMesh>().text = "Grass";
        }

        zoom_bars.transform.GetChild(0).gameObject.SetActive(true);
        zoom_bars.transform.GetChild(1).gameObject.SetActive(true);
        plants[plant_tapped].transform.GetChild(0).gameObject.SetActive(true);
        plants[plant_tapped].transform.GetChild(1).gameObject.SetActive(true);
        headings_bars[0].SetActive(true);
        if(plant_tapped == 0 || plant_tapped == 1) {
            
        headings_bars[2].SetActive(true);
            // Rose turns heading child 1 green and child 2 white; mango does the reverse.
            if(plant_tapped == 0) {
                headings_bars[2].transform.GetChild(1).gameObject.GetComponent<Renderer>().material.color = new Color(0,1,0,1);
                headings_bars[2].transform.GetChild(2).gameObject.GetComponent<Renderer>().material.color = new Color(1,1,1,1);
            }
            else {
                headings_bars[2].transform.GetChild(2).gameObject.GetComponent<Renderer>().material.color = new Color(0,1,0,1);
                headings_bars[2].transform.GetChild(1).gameObject.GetComponent<Renderer>().material.color = new Color(1,1,1,1);
            }
            

        }
        else {
            headings_bars[1].SetActive(true);
        }

        // Blocks further taps until the plant's dialogue ends and initial_screen restores the
        // screen.
        dialogue_playing = true;
        StartCoroutine(PlayDialogue(plant_tapped));

    }
}

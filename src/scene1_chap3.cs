using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves to the next scene after a fixed 90 second wait.
/// </summary>
public class scene1_chap3 : MonoBehaviour
{
    public GameObject next_scene;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Starts a new coroutine every frame; the first one to finish deactivates this object,
        // which stops the rest.
        StartCoroutine(WaitForDialogue());
    }


    IEnumerator WaitForDialogue()
    {

        yield return new WaitForSeconds(90f);
        gameObject.SetActive(false);
        next_scene.SetActive(true);
    }
}

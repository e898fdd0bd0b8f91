/*
 * Hides instText at start, and display shows it again.
 */
using Boomlagoon.JSON;
using UnityEngine;

public class textDisCOA : MonoBehaviour
{
    public GameObject instText;
    void Start()
    {
        instText.SetActive(false);
       
    }
    void Update()
    {

    }
    void display()
    {
        instText.SetActive(true);
    }
}

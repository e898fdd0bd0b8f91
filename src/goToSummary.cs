/*
 * Shows the summary panel when the ViewContent collider is clicked: Start hides the summary and
 * background and shows the after-MCQ panel, and the click reverses that and hides curretn.
 */
using UnityEngine;

public class goToSummary : MonoBehaviour
{
    public GameObject summary;
    public GameObject afterMCQ;
    public GameObject curretn;
    public GameObject bgSCREEN;
    // Start is called before the first frame update
    void Start()
    {
        summary.SetActive(false);
        afterMCQ.SetActive(true);
        bgSCREEN.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        // Unlike the question scripts, clicks here are not held back by any audio or pause flag.
        if (hit.collider != null && hit.collider.gameObject != null)
        {
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "ViewContent")
            {
                summary.SetActive(true);
                curretn.SetActive(false);
                afterMCQ.SetActive(false);
                bgSCREEN.SetActive(true);
            }
        }
    }
}

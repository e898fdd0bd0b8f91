/*
 * Throws tomatoes toward the point (-6, 408). Each frame a 2D raycast under the mouse checks for
 * colliders named T1 to T6, and a click tweens the hit object there in half a second. Clicks are
 * ignored while Play_pause.pause_bool is set or while the first AudioSource on this object is
 * playing. SwipeFruits tracks touches and, on a quick upward swipe, throws FirstObject to the same
 * point.
 */
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// This is the script for tomato throwing
/// </summary>
public class ThrowingTomato : MonoBehaviour {
    /// <summary>
    /// Start position and time of the current touch, set on Began and read on Ended.
    /// </summary>
    Vector2 fingerStartPos = Vector2.zero;
    float fingerStartTime;
    bool isSwipe;
    /// <summary>
    /// A swipe has to cover more than 50 pixels in under 0.5 seconds.
    /// </summary>
    float minSwipeDist = 50.0f;
    float maxSwipeTime = 0.5f;
    GameObject FirstObject;
    AudioSource[] audios;

   
    void Start()
    {
        // Update reads audios[0], so this object needs at least one AudioSource.
        audios = GetComponents<AudioSource>();
    }
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);  //unity2D raycast
        if (hit.collider != null && hit.collider.gameObject != null && !Play_pause.pause_bool && !audios[0].isPlaying)
        {

            // The six checks are separate ifs, but a hit has one name, so at most one of them
            // fires per click.
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "T1")
            {
                print(hit.collider.name);
                // The tween starts at once, with no delay, and lasts 0.5 s.
                LeanTween.move(hit.collider.gameObject, new Vector2(-6f, 408f), 0.500f, new object[] { "delay", 0f });
            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "T2")
            {
                print(hit.collider.name);
                LeanTween.move(hit.collider.gameObject, new Vector2(-6f, 408f), 0.500f, new object[] { "delay", 0f });
            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "T3")
            {
                print(hit.collider.name);
                LeanTween.move(hit.collider.gameObject, new Vector2(-6f, 408f), 0.500f, new object[] { "delay", 0f });
            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "T4")
            {
                print(hit.collider.name);
                LeanTween.move(hit.collider.gameObject, new Vector2(-6f, 408f), 0.500f, new object[] { "delay", 0f });
            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "T5")
            {
                print(hit.collider.name);
                LeanTween.move(hit.collider.gameObject, new Vector2(-6f, 408f), 0.500f, new object[] { "delay", 0f });
            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "T6")
            {
                print(hit.collider.name);
                LeanTween.move(hit.collider.gameObject, new Vector2(-6f, 408f), 0.500f, new object[] { "delay", 0f });
            }
        }

        
    }

    void SwipeFruits()
    {
        // Every active touch is handled in turn, and they share isSwipe and the start values, so a
        // second finger's Began overwrites the first's.
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {

                switch (touch.phase)
                {
                    case TouchPhase.Began:


                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        break;
                    case TouchPhase.Canceled:


                        // A canceled touch clears isSwipe.
                        isSwipe = false;
                        break;
                    case TouchPhase.Ended:
                

                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (touch.position - fingerStartPos).magnitude;

                        // Example: a touch that ends 0.3 s after it began and moved (30, 80)
                        // travels about 85 pixels, so it passes both limits.
                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                        {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;

                            // The larger axis sets the direction: (30, 80) gives swipeType (0, 1)
                            // and (-90, 40) gives (-1, 0).
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                            {
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            }
                            else
                                swipeType = Vector2.up * Mathf.Sign(direction.y);

                            // Only an upward swipe throws, and only if FirstObject is set.
                            if (swipeType.y != 0.0f && swipeType.y > 0.0f)
                            {
                                if (FirstObject != null)
                                {
                                    LeanTween.move(FirstObject, new Vector2(-6f, 408f), 0.500f, new object[] { "delay", 0f });
                                }
                            }

                        }
                        break;
                } // End switch

            } // End foreach


        }
    }
}

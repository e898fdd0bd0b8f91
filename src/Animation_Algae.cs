/*
 * Receives animation events through animation_state and raises the static anim_stop flag when an
 * event carries an int parameter of 1; nothing else here has behaviour.
 */
using UnityEngine;

public class Animation_Algae : MonoBehaviour {
    public static bool anim_stop=false,anim_play,local_anim_stop;
    float timer;
    bool timer_start = true;
    AnimationEvent ae1;
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {
       
    }

    void animation_state(AnimationEvent ae)
    {
        if (ae.intParameter == 1)
        {
            anim_stop = true;
            print("somethid");
            print(ae.intParameter);
        }
    }
}

/*
 * Plays two full-screen videos in sequence when the object starts, choosing the pair by seed
 * ("bean" or "maze") and waiting briefly between and after them. It then sets
 * Animation_events_chap2.other_bool to let other code continue. Any other seed plays nothing and
 * never sets the flag.
 */
using UnityEngine;
using System.Collections;

public class ch3vid : MonoBehaviour {
	public string seed=string.Empty;
	/// <summary>
	/// Start is a coroutine here, so Unity runs the waits between the two clips instead of blocking
	/// the frame.
	/// </summary>
	IEnumerator Start () {
		if(seed=="bean"){
			print("video over"+Time.time);

			
			Handheld.PlayFullScreenMovie ("The-Seed-Germination-Process.mp4", Color.black,FullScreenMovieControlMode.Full);
			yield return new WaitForSeconds(5.1f);
			Handheld.PlayFullScreenMovie ("Epigeal-germination-climbing-bean-time-lapse.mp4", Color.black,FullScreenMovieControlMode.Full);
			
			yield return new WaitForSeconds(0.4f);
			Animation_events_chap2.other_bool=true;
			print("video over"+Time.time);}
		if(seed=="maze"){
			print("video over"+Time.time);


			Handheld.PlayFullScreenMovie ("mazea.mp4", Color.black,FullScreenMovieControlMode.Full);
			yield return new WaitForSeconds(1f);
			Handheld.PlayFullScreenMovie ("mazeb.mp4", Color.black,FullScreenMovieControlMode.Full);
			
			yield return new WaitForSeconds(0.7f);
			Animation_events_chap2.other_bool=true;
			print("video over"+Time.time);}
			
			
	}

	void Update () {
		
	}
}

/*
 * Handles a projectile reaching an object tagged "bad" by spawning an explosion at the target.
 * Outside scene9, a target whose red channel is 1 is first greyed and is only removed on a later
 * hit. In scene9, one hit removes the target and hides the bullet. Each removal decrements the
 * shared chap2_fight.enemy_die, which chap2_fight watches for zero.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
	public GameObject explosion;
	private chap2_fight chp2 = new chap2_fight();
	public string  code=string.Empty;

	void Start () {
	
	}
	
	void Update () {
		// Rotates by Time.time degrees each frame, so the spin speeds up the longer the game has
		// run.
		transform.Rotate(Vector3.forward*Time.time);
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag=="bad")
		{	other.GetComponent<Collider2D>().enabled=true;
			GameObject explosion_ani=Instantiate(explosion,other.transform.position,Quaternion.identity) as GameObject;


			if(code!="scene9"){

			// A red channel of exactly 1 marks an unhit target; greying it to 0.4 sends the next
			// hit to the else branch, so each target takes two hits.
			if(other.gameObject.GetComponent<SpriteRenderer>().color.r==1){
				other.gameObject.GetComponent<SpriteRenderer>().color=new Color(0.4f,0.4f,0.4f);
				print("color change");
				Destroy(explosion_ani,2);
			}else{
				other.gameObject.GetComponent<Collider2D>().enabled=false;
				chap2_fight.enemy_die--;	
				print("enemy count: "+chap2_fight.enemy_die);
				Destroy(explosion_ani,2);
				Destroy(other.gameObject,0.2f);
			}


			}
			else if(code=="scene9"){
				// Disabling its own collider and sprite keeps this bullet from striking a second
				// enemy.
				GetComponent<Collider2D>().enabled=false;
				other.gameObject.GetComponent<Collider2D>().enabled=false;
				GetComponent<SpriteRenderer>().enabled=false;
				chap2_fight.enemy_die--;	
				print("enemy count: "+chap2_fight.enemy_die);
				Destroy(explosion_ani,2);
				Destroy(other.gameObject,0.2f);
			}


		}
	}
}

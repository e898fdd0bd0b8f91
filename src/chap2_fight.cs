/*
 * Drives click-to-shoot fights in several scenes, with behaviour chosen by the scene_name string.
 * Start picks the player sprite from the "player" PlayerPrefs string, spawns every enemy prefab
 * and sets the static enemy_die to the enemy count; bullet decrements it per kill. Update
 * refreshes the weapon HUD, enables clicking once Animation_events_chap2.fight_click_bool is
 * raised, and runs the scene's ending once when enemy_die reaches 0. Clicks on "bad" targets fire
 * bullets, and clicks on item tags change the weapon index that selection applies. finish stores
 * scene progress in PlayerPrefs, and delay hands control back through
 * Animation_events_chap2.other_bool.
 */
using UnityEngine;

public class chap2_fight : MonoBehaviour {
	public Sprite[] player_sprit;
	public GameObject player;
	public GameObject dialogue2;
	public GameObject bullets;
	public Transform[] Spawnpoints;
	public GameObject[] enemy;
	public  string scene_name;
	public int enemy_count;
	public GameObject happy_back;
	public int enemy_life=2;
	/// <summary>
	/// Start sets this false in both branches, so fight clicks are ignored until fight_click_bool
	/// arrives in Update.
	/// </summary>
	public static bool local_click_fight;
	public Sprite[] bullet_sprites;
	public  Sprite[] selection_sprties_Inactive;
	public  Sprite[] selection_sprties_active;
	/// <summary>
	/// Chosen item index, 0 to 3, used to index bullet_sprites, HUDs and both selection sprite
	/// arrays, so each needs an entry there.
	/// </summary>
	private int selection_count;
	public  GameObject[] HUDs;
	/// <summary>
	/// Shared kill counter: set to enemy.Length in Start, decremented by bullet, and set to -1
	/// after the ending starts.
	/// </summary>
	public static int  enemy_die;
	/// <summary>
	/// Starts at 4 and drops by at most one per item selection on virus hits, guarded by bool_sel1.
	/// </summary>
	public static int hud_sel=4;
	public bool bool_sel1=true;
	void Start () {
		selection_count=0;
		local_click_fight=true;
		// Resets the static counter each time a fight scene starts. For example, three enemies
		// give 3, and three kills bring it to 0 and trigger the ending.
		enemy_die=enemy.Length;
		if(PlayerPrefs.GetString("player")=="mani")
		{
			player.GetComponent<SpriteRenderer>().sprite=player_sprit[0];
		}else if(PlayerPrefs.GetString("player")=="mano"){
			player.GetComponent<SpriteRenderer>().sprite=player_sprit[1];
		}
		// scene9 spawns enemies at their prefab positions; other scenes need at least enemy.Length
		// entries in Spawnpoints.
		if(scene_name =="scene9")
		{
			local_click_fight=false;
			for(int i=0;i<enemy.Length;i++)
			{
				
				GameObject test_enemy = Instantiate(enemy[i],enemy[i].transform.position,Quaternion.identity) as GameObject;
				
			}
		}else{
			local_click_fight=false;
		for(int i=0;i<enemy.Length;i++)
		{
		
			GameObject test_enemy = Instantiate(enemy[i],Spawnpoints[i].position,Quaternion.identity) as GameObject;
			// Uses the spawn index as sorting order, so later enemies draw over earlier ones.
			test_enemy.GetComponent<SpriteRenderer>().sortingOrder=i;
		}
		}
		// These scenes hide the third HUD and show a different inactive sprite in the second slot.
		if( scene_name =="scene14"){
			HUDs[2].SetActive(false);
			HUDs[1].GetComponent<SpriteRenderer>().sprite=selection_sprties_Inactive[2];
		}else if(scene_name =="scene14a" || scene_name == "scene16"){
			
			HUDs[2].SetActive(false);
			HUDs[1].GetComponent<SpriteRenderer>().sprite=selection_sprties_Inactive[3];
		}
	}
	
	void Update () {
		if(scene_name !="scene9"){
			// Reapplied every frame, so the bullet sprite and HUD always follow selection_count.
			selection(selection_count);
		}
		
		
		if(Animation_events_chap2.fight_click_bool==true){
		    Animation_events_chap2.fight_click_bool=false;
			local_click_fight=true;
		}
		if(enemy_die==0)
		{Chapter2_main.instruction_bool=false;
			// Setting enemy_die to -1 after scheduling the ending stops this block from running
			// again next frame.
			if(scene_name =="scene9" ){
			
			Invoke("finish",2);
			enemy_die=-1;
			}else if(scene_name =="scene14"){
				
				foreach(GameObject hud in  HUDs){
					hud.SetActive(false);
				}
				Invoke("finish",2);
				enemy_die=-1;
				happy_back.SetActive(true);

			}else if((scene_name =="scene10") || (scene_name =="scene19" || scene_name =="scene16"||scene_name =="scene14a" )){
				foreach(GameObject hud in  HUDs){
					hud.SetActive(false);
				}
				happy_back.SetActive(true);
				// delay2 shows the dialogue first; finish then runs after the dialogue clip has
				// played.
				Invoke("delay2",2);
				enemy_die=-1;
			}

		}
		if(Input.GetMouseButtonUp(0))
		{
			if (local_click_fight)
			{
				print("in fight click");
				RaycastHit2D hit=Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
				if(hit.collider!=null && (hit.collider.tag=="bad"))
				{
					
					if(scene_name=="scene9")
					{
					GameObject shoot_fly = Instantiate (bullets,bullets.transform.position,Quaternion.identity) as GameObject;
					LeanTween.move (shoot_fly,hit.collider.transform.position,0.5f);
			
					Destroy (shoot_fly,1);
					}
					else if(scene_name =="scene10" || scene_name =="scene14"|| scene_name =="scene16"|| scene_name =="scene19" )
					{
						print("shoot");
						GameObject shoot = Instantiate (bullets,hit.collider.transform.position,Quaternion.identity) as GameObject;
					
						Destroy (shoot,1);
					}
					// Decrements once per click on a "bad" target, whether or not that shot kills
					// it.
					enemy_count--;
				}
				
				// Only the "virus" scene reacts to "virus" targets: the selected item's HUD is
				// hidden and hud_sel drops once until another item is chosen.
				if(hit.collider!=null && (hit.collider.tag=="virus")&& scene_name =="virus")
				{
					GameObject shoot = Instantiate (bullets,hit.collider.transform.position,Quaternion.identity) as GameObject;
					Destroy (shoot,1);
					HUDs[selection_count].SetActive(false);
					if(bool_sel1)
					{
						hud_sel--;
						bool_sel1=false;
					}
					print ("hud_sel"+hud_sel);
				}
			}
			// Separate raycasts map item tags to weapon indexes: soap 0, medicine 1, toothpaste 2,
			// fruit 3; each choice re-arms bool_sel1.
			if (local_click_fight && (Play_pause.pause_bool==false))
			{
				RaycastHit2D hit4=Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
				if(hit4.collider!=null && (hit4.collider.tag=="soap"))
				{
					selection_count=0;
					bool_sel1=true;
				}
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
				if(hit.collider!=null && (hit.collider.tag=="medicine" ))
				{
					selection_count=1;
					
					bool_sel1=true;
				}
				RaycastHit2D hit1 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
				if(hit1.collider!=null && (hit1.collider.tag=="toothpaste"))
				{
					selection_count=2;
					bool_sel1=true;
				}
				RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
				if(hit2.collider!=null && (hit2.collider.tag=="fruit" ))
				{
					selection_count=3;
					bool_sel1=true;
				}
			}

		}

	}
	/// <summary>
	/// Saves per-scene progress keys and signals continuation after three seconds. For example,
	/// scene14 stores track 3, cross 1 and tick 1. scene9 also swaps the first child's sprite and
	/// tweens the player to shrink and fade.
	/// </summary>
	void finish(){
		if(scene_name =="scene9" ){
			transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite=player_sprit[2];
			LeanTween.moveLocal(player,new Vector2(42f,309f),0.3f);
			LeanTween.scale(player,new Vector2(0.1f,0.1f),0.6f);
			LeanTween.alpha(player,0f,0.2f).setDelay(0.6f);
		PlayerPrefs.SetInt("state_maze",-1);
		PlayerPrefs.SetInt ("track",0);
			PlayerPrefs.SetInt ("cross",0);
		PlayerPrefs.SetInt ("tick",0);
		PlayerPrefs.Save();
		Invoke("delay",3);
		}else if(scene_name =="scene10" ){
			PlayerPrefs.SetInt("state_maze",0);
			PlayerPrefs.SetInt ("track",1);
			PlayerPrefs.SetInt ("cross",0);
			PlayerPrefs.SetInt ("tick",0);
			PlayerPrefs.Save();
			Invoke("delay",3);
			
		}else if(scene_name =="scene14" ){
			PlayerPrefs.SetInt("state_maze",0);
			PlayerPrefs.SetInt ("track",3);
			PlayerPrefs.SetInt ("cross",1);
			PlayerPrefs.SetInt ("tick",1);
			PlayerPrefs.Save();
			Invoke("delay",3);
		}else if(scene_name =="scene16" ){
			PlayerPrefs.SetInt("state_maze",0);
			PlayerPrefs.SetInt ("track",4);
			PlayerPrefs.SetInt ("cross",2);
			PlayerPrefs.SetInt ("tick",1);
			PlayerPrefs.Save();
			Invoke("delay",3);
		}else if(scene_name =="scene19" ){
			
			PlayerPrefs.SetInt("state_maze",0);
			PlayerPrefs.SetInt ("track",6);
			PlayerPrefs.SetInt ("cross",3);
			PlayerPrefs.SetInt ("tick",1);
			PlayerPrefs.Save();
			Invoke("delay",3);
		}


	}
	void delay(){
		Animation_events_chap2.other_bool=true;
	}
	void delay2(){
		dialogue2.SetActive(true);
		// Waits exactly the length of the clip on the "dialogue" child's AudioSource before
		// finishing, so that child, its AudioSource and its clip must exist.
		Invoke("finish",dialogue2.transform.FindChild("dialogue").GetComponent<AudioSource>().clip.length);
	}
	/// <summary>
	/// Sets the sprite on the bullets prefab itself, so every later Instantiate fires the chosen
	/// sprite.
	/// </summary>
	void selection(int selection)
	{
		
			bullets.GetComponent<SpriteRenderer>().sprite=bullet_sprites[selection];
			HUDs[selection].GetComponent<SpriteRenderer>().sprite=selection_sprties_active[selection];
			for(int i=0;i<HUDs.Length;i++)
			{
				// In scene10 and virus, every other slot goes inactive. scene14 and scene16
				// instead rewrite slots 1 and 0 on each pass, showing slot 1 as active only when
				// it is selected.
				if(i!=selection && (scene_name =="scene10" || scene_name == "virus"))
				{
					HUDs[i].GetComponent<SpriteRenderer>().sprite=selection_sprties_Inactive[i];
				}else if(scene_name =="scene14")
				{
					HUDs[1].GetComponent<SpriteRenderer>().sprite=selection_sprties_Inactive[4];
					if(selection ==1){
						HUDs[selection].GetComponent<SpriteRenderer>().sprite=selection_sprties_active[4];	
						HUDs[0].GetComponent<SpriteRenderer>().sprite=selection_sprties_Inactive[0];
					}
				}
				else if(scene_name =="scene16")
				{
					HUDs[1].GetComponent<SpriteRenderer>().sprite=selection_sprties_Inactive[1];
					if(selection ==1){
						HUDs[selection].GetComponent<SpriteRenderer>().sprite=selection_sprties_active[1];	
					HUDs[0].GetComponent<SpriteRenderer>().sprite=selection_sprties_Inactive[0];
					}
				}
			}
		}
}

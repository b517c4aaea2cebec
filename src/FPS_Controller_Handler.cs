/*
 * Drives the player character in a stealth game: UI buttons call the public handlers to toggle
 * sneaking, walk forward or backward, attack, kick and file jail bars. Each handler sets bools on
 * the Animator of the first child, plays audio sources found by name and forwards messages to
 * other components on the same object. Attack and kick share done_animating as a lock, so a new
 * takedown only starts once the running coroutine clears it. The coroutine is chosen by the loaded
 * scene name and by the name of collided_enemy, which set_enemy_collided has to fill first. Update
 * watches the caught flag, the filing slider and the health slider every frame, opening the cell
 * door or failing the level once they reach their thresholds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SWS;

public class FPS_Controller_Handler : MonoBehaviour {

	/// <summary>
	/// Press count for sneek_toggle: a press that makes it 1 turns sneaking on, a press that makes
	/// it 2 turns it off and resets it to 0, so it is 0 or 1 between presses.
	/// </summary>
	public int counter;
   /// <summary>
   /// Guards killed in Level1, read and written through get_Death_Counter and set_Death_Counter.
   /// </summary>
   public int guard_death_counter;
	public Sprite sneek_on, sneek_off;
   /// <summary>
   /// sneeking picks between the normal and the sneak animator parameters. done_animating blocks
   /// attack and kick presses while a takedown coroutine runs. once, once_filler and
   /// once_level_fail make their Update reactions fire a single time.
   /// </summary>
   public bool sneeking, killed, caught, once,once_death_counter, done_animating, start_filling, once_filler,open_door_bool;
   public GameObject collided_enemy, attack_button, slider_fil;
   /// <summary>
   /// Holds the Level1 kill coroutine so Update can stop that exact instance; only the Level1
   /// branch of attack_button_down assigns it.
   /// </summary>
   IEnumerator killer_routine;
    /// <summary>
    /// Index 0 to 2 of the police object whose Spawn_Key_Here component Start enables in Level4.
    /// </summary>
    public int random_gen_key_spawn;

    /// <summary>
    /// Kicks finished by the kick coroutine; once it goes past 4 the door opens and Level7 loads.
    /// </summary>
    public int kick_counter;

    /// <summary>
    /// Takedowns in Level7 and Level3-New; the third one opens the level-complete dialog.
    /// </summary>
    public int police_man_killed;

    public int free_mode_kill_counter;

    public GameObject police1,police2, police3;

   public bool key_found;
   public bool once_level_fail, once_complete,once_person_on;

    /// <summary>
    /// In killer_animation_fourth this chooses between enabling a nested collider on the enemy and
    /// hiding the enemy's tenth child.
    /// </summary>
    public bool challangeMode;

    public GameObject kick_button_editor;

   /// <summary>
   /// Slider lowered by deduct_health; in Level7 and Level3-New, Update fails the level when its
   /// value reads 0.
   /// </summary>
   public GameObject player_health_bar, going_in_areoplane;
	void Start () {
		counter = 0;
        guard_death_counter = 0;
        this.free_mode_kill_counter = 0;
        // Random.Range with int arguments excludes the upper bound, so the pick is 0, 1 or 2. The
        // random pick only happens when the stored unlockLevel progress is at least 5.
        if (Application.loadedLevelName == "Level4" && PlayerPrefs.GetInt("unlockLevel") >= 5)
        {
            random_gen_key_spawn = Random.Range(0, 3);
            if (random_gen_key_spawn == 0)
            {
                police1.GetComponent<Spawn_Key_Here>().enabled = true;
            }

            if (random_gen_key_spawn == 1)
            {
                police2.GetComponent<Spawn_Key_Here>().enabled = true;
            }
            if (random_gen_key_spawn == 2)
            {
                police3.GetComponent<Spawn_Key_Here>().enabled = true;
            }
        }
        else if (Application.loadedLevelName == "Level4" && PlayerPrefs.GetInt("unlockLevel") < 5)
        {
            // With unlockLevel below 5 the index is fixed at 2, so of the three checks below only
            // the police3 one matches.
            random_gen_key_spawn = 2;
            if (random_gen_key_spawn == 0)
            {
                police1.GetComponent<Spawn_Key_Here>().enabled = true;
            }

            if (random_gen_key_spawn == 1)
            {
                police2.GetComponent<Spawn_Key_Here>().enabled = true;
            }
            if (random_gen_key_spawn == 2)
            {
                police3.GetComponent<Spawn_Key_Here>().enabled = true;
            }
        }

        // Level6 is where the kick sequence runs, so its count starts from zero there.
        if (Application.loadedLevelName == "Level6")
        {
            kick_counter = 0;
        }

        if (Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level3-New")
        {
            police_man_killed = 0;
        }
	}

   void Update()
   {

       if (this.caught && !once)
       {
           once = true;
           // Stops the Level1 kill sequence that the attack button started, if any; once being set
           // means this branch runs only on the first frame where caught is true.
           if (killer_routine != null)
           {
               StopCoroutine(killer_routine);
           }
           
       }

       // Filing only exists in these two scenes; start_filling is switched by
       // fil_the_jail_bars_down and fil_the_jail_bars_up.
       if (Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level1-New")
       {
           if (start_filling)
           {
               // Adds 0.1 per frame, so the rate depends on frame rate: going from 0 to 100 takes
               // 1000 frames, about 17 seconds at 60 fps.
               slider_fil.GetComponent<Slider>().value += 0.1f;
           }

           // The exact comparison with 100 depends on the Slider clamping its value to maxValue.
           // once_filler keeps the door from opening again on later frames while the value stays
           // at 100.
           if (slider_fil.GetComponent<Slider>().value == 100 && !once_filler)
           {
               once_filler = true;
               open_door_bool = true;
               if (Application.loadedLevelName == "Level3")
               {
                   // In Level3, breaking out turns on the Eye_Detection collider and its
                   // Break_Out_Detection script.
                   GameObject.Find("Eye_Detection").GetComponent<MeshCollider>().enabled = true;
                   GameObject.Find("Eye_Detection").GetComponent<Break_Out_Detection>().enabled = true;
               }
               // GameObject.Find only returns active objects, so after Lock_Button is deactivated
               // here a second pass would get null; once_filler prevents that second pass.
               GameObject.Find("Lock_Button").SetActive(false);
               GameObject.Find("Door_to_open").GetComponent<Animator>().SetBool("open_door", true);
               GameObject.Find("Jail Door Slide").GetComponent<AudioSource>().Play();

           }
       }
       if (Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level3-New")
       {
           // The Slider clamps to its minValue, so health driven below zero by deduct_health reads
           // as that minimum; the check matches only if the minimum is 0.
           if (player_health_bar.GetComponent<Slider>().value == 0 && !once_level_fail)
           {
               once_level_fail = true;
               StartCoroutine(new_delayed_fail());
           }
       }
   }

   /// <summary>
   /// Plays the death animation and hides the gameplay buttons at once, then waits one second of
   /// scaled time so the animation shows before the fail dialog.
   /// </summary>
   IEnumerator new_delayed_fail()
   {
       transform.GetChild(0).GetComponent<Animator>().SetBool("die", true);
       GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
       yield return new WaitForSeconds(1);
       GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();
   }

	/// <summary>
	/// The order inside each branch matters. sneeking is set before forward_Movement_Up and
	/// backward_Movement_Up run, so those calls clear the parameters of the new mode, while the
	/// explicit SetBool lines clear those of the old mode. The two calls also stop the walking
	/// sound and send the released messages.
	/// </summary>
	public void sneek_toggle () {

		counter = counter + 1;

		if (counter == 1) {
         GameObject.Find("Sneek Toggle").GetComponent<Image>().sprite = sneek_on;
			sneeking = true;
			this.gameObject.transform.GetChild(0).GetComponent<Animator> ().SetBool ("start_walkin",false);
			this.gameObject.transform.GetChild(0).GetComponent<Animator> ().SetBool ("Toggle_sneek",true);
         this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("reverse_walk", false);
         GameObject[] cones = GameObject.FindGameObjectsWithTag("Det_Cone");
         this.forward_Movement_Up();
         this.backward_Movement_Up();
         foreach(GameObject cone in cones)
         {
             // Sneaking shrinks every Det_Cone box. The near edge stays at about z 0.003 (0.07 −
             // 0.1334/2, and 0.14 − 0.2740/2), while the far edge moves from about 0.277 to 0.137.
             cone.GetComponent<BoxCollider>().center = new Vector3(-0.0001667396f, -0.01f, 0.07f);
             cone.GetComponent<BoxCollider>().size = new Vector3(0.002030494f, 0.02566368f, 0.1334386f);
         }
         // SendMessage calls a method with this name on every component of this GameObject.
         this.gameObject.SendMessage("sneek_Toggle_pressed");
		}

		if (counter == 2) {
        GameObject.Find("Sneek Toggle").GetComponent<Image>().sprite = sneek_off;
			sneeking = false;
			this.gameObject.transform.GetChild(0).GetComponent<Animator> ().SetBool ("sneek_walk",false);
			this.gameObject.transform.GetChild(0).GetComponent<Animator> ().SetBool ("Toggle_sneek",false);
			this.gameObject.transform.GetChild(0).GetComponent<Animator> ().SetBool ("sneek_reverse_walk",false);
        this.gameObject.SendMessage("sneek_Toggle_released");
        GameObject[] cones = GameObject.FindGameObjectsWithTag("Det_Cone");
        this.forward_Movement_Up();
        this.backward_Movement_Up();
        foreach (GameObject cone in cones)
        {
            cone.GetComponent<BoxCollider>().center = new Vector3(-0.0001667396f, -0.01892217f, 0.14f);
            cone.GetComponent<BoxCollider>().size = new Vector3(0.002844899f, 0.02566368f, 0.2739903f);
        }
			// Reset so the next press lands on 1 and turns sneaking back on.
			counter = 0;
		}
	}

    /// <summary>
    /// Sets the walk parameter for the current mode and clears the reverse one, so the forward and
    /// backward animations never both stay true.
    /// </summary>
    public void forward_Movement_Down() {
       

        if (!sneeking) {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("start_walkin", true);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("reverse_walk", false);
        }
        else
        {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_walk", true);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_reverse_walk", false);
        }
        // Forward and backward share the one Walking Sound source, which each Up handler stops.
        GameObject.Find("Walking Sound").GetComponent<AudioSource>().Play();
        this.gameObject.SendMessage("forward_movement_pressed");
    }

	public void forward_Movement_Up(){
        if (!sneeking) {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("start_walkin", false);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("reverse_walk", false);
        }
        else
        {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_walk", false);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_reverse_walk", false);
        }
        GameObject.Find("Walking Sound").GetComponent<AudioSource>().Stop();
        this.gameObject.SendMessage("forward_movement_released");
    }

    public void backward_Movement_Down()
    {
       // Root motion is turned off before the reverse walk starts, and no method in this class
       // sets it back on.
       this.gameObject.transform.GetChild(0).GetComponent<Animator>().applyRootMotion = false;
        if (!sneeking) {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("start_walkin", false);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("reverse_walk", true);
        }
        else
        {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_walk", false);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_reverse_walk", true);
        }
        GameObject.Find("Walking Sound").GetComponent<AudioSource>().Play();
        this.gameObject.SendMessage("backward_movement_pressed");
    }

    public void backward_Movement_Up()
    {
        if (!sneeking)
        {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("start_walkin", false);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("reverse_walk", false);
        }
        else
        {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_walk", false);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_reverse_walk", false);
        }
        GameObject.Find("Walking Sound").GetComponent<AudioSource>().Stop();
        this.gameObject.SendMessage("backward_movement_released");
    }

    /// <summary>
    /// done_animating makes repeated presses do nothing until the chosen coroutine clears it.
    /// killed is set no matter which scene branch follows.
    /// </summary>
    public void attack_button_down()
    {
        
        if (!done_animating)
        {
            done_animating = true;
            if (!sneeking)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("start_walkin", false);
            }
            else
            {
                this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_walk", false);
            }
            attack_button.GetComponent<Button>().interactable = false;
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", true);
            // The enemy may be missing or have no splineMove. Stopping its path keeps it in place
            // during the jump animation.
            if (collided_enemy != null)
            {
                if (collided_enemy.GetComponent<splineMove>() != null)
                {
                    collided_enemy.GetComponent<splineMove>().Stop();
                }
            }
            killed = true;
            if (Application.loadedLevelName == "Level1")
            {
                // The assignment inside the call stores the enumerator, and that stored enumerator
                // is what Update passes to StopCoroutine when the player is caught.
                StartCoroutine(killer_routine = killer_animation_off());
            }

            else if (Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level1-New")
            {
                StartCoroutine(killer_animation_third());
            }

            else if (Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Challange Mode 1" || Application.loadedLevelName == "Challange Mode 2")
            {
                StartCoroutine(killer_animation_fourth());
            }
            else if (Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level3-New")
            {
                StartCoroutine(killer_animation_Seven());
            }

            else if (Application.loadedLevelName == "Free Mode")
            {
                StartCoroutine(killer_animation_Free());
            }
        }
        }

    IEnumerator killer_animation_Free()
    {
        // Nothing happens unless the enemy's name contains this text. After a one-second wait the
        // enemy's path stops, its colliders turn off so it can't be hit again, and the lock is
        // released.
        if (this.collided_enemy.name.Contains("Police_Man_Inside_FreeMode"))
        {
            attack_button.GetComponent<Button>().interactable = false;
            yield return new WaitForSeconds(1);
            this.collided_enemy.GetComponent<splineMove>().Stop();
            this.collided_enemy.GetComponent<BoxCollider>().enabled = false;
            this.collided_enemy.GetComponent<SphereCollider>().enabled = false;
            this.collided_enemy.GetComponent<Animator>().SetBool("kill_him", true);
            GameObject.Find("Punch").GetComponent<AudioSource>().Play();
            GameObject.Find("Jailer Die").GetComponent<AudioSource>().Play();

            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
            done_animating = false;
            // Sets normal game speed back after the takedown.
            Time.timeScale = 1f;



        }
    }

    /// <summary>
    /// Disables the kick button and takes the lock before starting the timed kick sequence, so
    /// overlapping kicks can't add to kick_counter.
    /// </summary>
    public void kick_button_down()
    {
        if (!done_animating)
        {
            done_animating = true;
            kick_button_editor.GetComponent<Button>().interactable = false;
            GameObject.Find("Boss Die").GetComponent<AudioSource>().Play();
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("sneek_walk", false);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", true);
            StartCoroutine(kick_button());
        }
    }

    /// <summary>
    /// Timeline: 1 second, door-kick sound, 1 second, lock released, count incremented. Kicks 1 to
    /// 4 alternate two voice lines and re-enable the button. The fifth kick opens the door, ticks
    /// the objective and loads Level7 one second later.
    /// </summary>
    IEnumerator kick_button()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("Kick_door").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1);
        this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
        done_animating = false;
        kick_counter++;
        if (kick_counter == 1)
        {
            GameObject.Find("Voice Over_WhatsDoing").GetComponent<AudioSource>().Play();
        }
        if (kick_counter == 2)
        {
            GameObject.Find("Voice Over_WhatsWrong").GetComponent<AudioSource>().Play();
        }
        if (kick_counter == 3)
        {
            GameObject.Find("Voice Over_WhatsDoing").GetComponent<AudioSource>().Play();
        }
        if (kick_counter == 4)
        {
            GameObject.Find("Voice Over_WhatsWrong").GetComponent<AudioSource>().Play();
        }
        if(kick_counter > 4)
        {
            GameObject.Find("AirPlane_01").GetComponent<Animator>().SetBool("bust_the_door_open", true);
            GameObject.Find("Open_Door_Pivot").transform.eulerAngles = new Vector3(12.74622f, 5.302734f, -67.18463f);
            // The objective Toggle is found by child index three levels down, so reordering that
            // hierarchy breaks this lookup.
            GameObject.Find("Level 3,4,5 Objectives").transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Toggle>().isOn = true;
            yield return new WaitForSeconds(1);
            // Loading by scene name replaces this scene; kick_counter starts again from 0 only
            // through Start in Level6.
            Application.LoadLevel("Level7");
        }
        else if (kick_counter <= 4)
        {
            kick_button_editor.GetComponent<Button>().interactable = true;
        }

       
    }

    /// <summary>
    /// "Police_Man_Inside" is a prefix of the other police names too, so any of them matches here.
    /// The level-complete dialog appears two scaled seconds after the press.
    /// </summary>
    IEnumerator killer_animation_third()
    {
        if (this.collided_enemy.name.Contains("Police_Man_Inside"))
        {
            attack_button.GetComponent<Button>().interactable = false;
            yield return new WaitForSeconds(1);
            this.collided_enemy.GetComponent<BoxCollider>().enabled = false;
            this.collided_enemy.GetComponent<SphereCollider>().enabled = false;
            this.collided_enemy.GetComponent<Animator>().SetBool("kill_him", true);
            GameObject.Find("Punch").GetComponent<AudioSource>().Play();
            GameObject.Find("Jailer Die").GetComponent<AudioSource>().Play();

            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
            done_animating = false;
            Time.timeScale = 1f;
            yield return new WaitForSeconds(1);
            GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
            
        }
    }

    /// <summary>
    /// Marks the enemy's Police_Man_Collided_With_Now_HIt component as exited and dead before the
    /// one-second wait, and clears Got_Hit on this character's animator.
    /// </summary>
    IEnumerator killer_animation_Seven()
    {
        if (this.collided_enemy.name.Contains("Police_Man_Inside_Level7"))
        {
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("Got_Hit", false);
            this.collided_enemy.GetComponent<Police_Man_Collided_With_Now_HIt>().exited_trigger = true;
            this.collided_enemy.GetComponent<Police_Man_Collided_With_Now_HIt>().police_man_dead = true;
            this.transform.GetChild(0).GetComponent<Animator>().SetBool("Got_Hit", false);
            yield return new WaitForSeconds(1);
            this.collided_enemy.GetComponent<SphereCollider>().enabled = false;
            this.collided_enemy.GetComponent<BoxCollider>().enabled = false;
            this.collided_enemy.GetComponent<Animator>().SetBool("kill_him", true);
            GameObject.Find("Punch").GetComponent<AudioSource>().Play();
            GameObject.Find("Jailer Die").GetComponent<AudioSource>().Play();

            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
            // Removing the NavMeshAgent stops navigation from moving the body; Destroy takes
            // effect at the end of the frame.
            Destroy(this.collided_enemy.GetComponent<NavMeshAgent>());
            Destroy(this.collided_enemy.GetComponent<Nev_Mesh_Updater>());
            police_man_killed++;
            yield return new WaitForSeconds(1);
            Time.timeScale = 1f;
            this.transform.GetChild(0).GetComponent<Animator>().SetBool("Got_Hit", false);
            // Takedowns 1 and 2 only add to the count, and the third opens the complete dialog.
            // The lock stays held for the full two seconds, so presses in that time are ignored.
            if (police_man_killed == 3)
            {
                GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
            }
            done_animating = false;


        }
    }

    /// <summary>
    /// The three name checks are separate ifs, not else-ifs. A name such as
    /// "Police_Man_Inside_Level4_End" also contains "Police_Man_Inside_Level4", so it runs the
    /// first block and then the second: 1+1+1+2 = 5 seconds of waits, with kill_him set twice.
    /// </summary>
    IEnumerator killer_animation_fourth()
    {
        if (this.collided_enemy.name.Contains("Police_Man_Inside_Level4"))
        {
            attack_button.GetComponent<Button>().interactable = false;
            yield return new WaitForSeconds(1);
            this.collided_enemy.GetComponent<SphereCollider>().enabled = false;
            this.collided_enemy.GetComponent<BoxCollider>().enabled = false;
            if (!challangeMode)
            {
                // This collider is found by fixed child indices (5, 2, 1), so it depends on the
                // model's hierarchy order.
                this.collided_enemy.transform.GetChild(5).GetChild(2).GetChild(1).GetComponent<SphereCollider>().enabled = true;
            }
            
            if (challangeMode)
            {
                this.collided_enemy.transform.GetChild(9).gameObject.SetActive(false);
        }
            
            this.collided_enemy.GetComponent<Animator>().SetBool("kill_him", true);
            GameObject.Find("Punch").GetComponent<AudioSource>().Play();
            GameObject.Find("Jailer Die").GetComponent<AudioSource>().Play();

            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
            done_animating = false;
            
           yield return new WaitForSeconds(1);
            Time.timeScale = 1f;
            
        }

        // For the end enemy the level completes only outside challenge mode; in challenge mode its
        // tenth child is hidden instead.
        if (this.collided_enemy.name.Contains("Police_Man_Inside_Level4_End"))
        {
            attack_button.GetComponent<Button>().interactable = false;
            yield return new WaitForSeconds(1);

            this.collided_enemy.GetComponent<Animator>().SetBool("kill_him", true);
            GameObject.Find("Punch").GetComponent<AudioSource>().Play();
            GameObject.Find("Jailer Die").GetComponent<AudioSource>().Play();
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
            done_animating = false;
            Time.timeScale = 1f;
            
            yield return new WaitForSeconds(2);
            if (!challangeMode)
            {
                GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
            }

            if (challangeMode)
            {
                this.collided_enemy.transform.GetChild(9).gameObject.SetActive(false);
            }

        }
        // The Level5 takedown is the same as the first Level4 block without the challenge-mode
        // changes.
        if (this.collided_enemy.name.Contains("Police_Man_Inside_Level5"))
        {
            attack_button.GetComponent<Button>().interactable = false;
            yield return new WaitForSeconds(1);
            this.collided_enemy.GetComponent<SphereCollider>().enabled = false;
            this.collided_enemy.GetComponent<BoxCollider>().enabled = false;
            
            GameObject.Find("Punch").GetComponent<AudioSource>().Play();
            GameObject.Find("Jailer Die").GetComponent<AudioSource>().Play();
            this.collided_enemy.GetComponent<Animator>().SetBool("kill_him", true);
            this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
            done_animating = false;
            yield return new WaitForSeconds(1);
            Time.timeScale = 1f;
        }
    }


    /// <summary>
    /// The result goes through the Slider's clamp, so health stays between its min and max values,
    /// and a negative amount raises it up to the maximum.
    /// </summary>
    public void deduct_health(int amount)
    {
        player_health_bar.GetComponent<Slider>().value = player_health_bar.GetComponent<Slider>().value - amount;
    }

	
	 

	/// <summary>
	/// Has to be called before an attack, because the takedown coroutines read collided_enemy.name.
	/// </summary>
	public void set_enemy_collided(GameObject enemy){
		this.collided_enemy = enemy;
	}

    /// <summary>
    /// The caught check happens only at the start; a capture during the waits is stopped by Update.
    /// </summary>
    IEnumerator killer_animation_off()
    {
        // The two names are checked in turn; an enemy matching neither ends the coroutine with
        // nothing changed.
        if (!caught)
        {
            if (this.collided_enemy.name.Contains("Security_Guard"))
            {
                attack_button.GetComponent<Button>().interactable = false;
                yield return new WaitForSeconds(1);
                this.collided_enemy.GetComponent<Animator>().SetBool("now_kill_it", true);
                GameObject.Find("Punch").GetComponent<AudioSource>().Play();
                GameObject.Find("Jailer Die").GetComponent<AudioSource>().Play();
                this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
                yield return new WaitForSeconds(2f);
                // The enemy is destroyed two seconds after the hit, and the reference is cleared
                // so a later attack can't act on the destroyed object.
                Destroy(this.collided_enemy);
                this.collided_enemy = null;
                killed = false;
                // once_death_counter limits the count to one per kill. It is cleared two seconds
                // later, together with the lock.
                if (!once_death_counter)
                {
                    once_death_counter = true;
                    set_Death_Counter(get_Death_Counter() + 1);
                    GameObject[] guards = GameObject.FindGameObjectsWithTag("Security_Guard");
                    foreach (GameObject guard in guards)
                    {
                        // Resumes every object tagged Security_Guard; each one needs a splineMove
                        // component for this call.
                        guard.GetComponent<splineMove>().Resume();
                    }
                    
                }
                GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().show_all_game_play_buttons();
                Time.timeScale = 1f;

                yield return new WaitForSeconds(2);
                
               
                once_death_counter = false;
                done_animating = false;
                Time.timeScale = 1f;
            }

            else if (this.collided_enemy.name.Contains("Standing_Drinking_Final_Dude"))
            {
                attack_button.GetComponent<Button>().interactable = false;
                yield return new WaitForSeconds(1);
                Time.timeScale = 1f;
                this.collided_enemy.GetComponent<Animator>().SetBool("fall_flat", true);
                GameObject.Find("Punch").GetComponent<AudioSource>().Play();
                GameObject.Find("Boss Die").GetComponent<AudioSource>().Play();
                this.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("jump_killer", false);
                yield return new WaitForSeconds(2f);
                Destroy(this.collided_enemy);
                this.collided_enemy = null;
                done_animating = false;
                Time.timeScale = 1f;
                yield return new WaitForSeconds(1);
                GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
            }
           
        }

    }
    /// <summary>
    /// Stores the Level1 guard kill count; killer_animation_off raises it by one for each guard
    /// killed.
    /// </summary>
    public void set_Death_Counter(int count)
    {
        guard_death_counter = count;
    }

    public int get_Death_Counter()
    {
        return guard_death_counter;
    }

   
    /// <summary>
    /// Works as a press and release pair: while start_filling is true, Update moves the filing
    /// slider toward 100.
    /// </summary>
    public void fil_the_jail_bars_down()
    {
        this.transform.GetChild(0).GetComponent<Animator>().SetBool("fil_it_now", true);
        start_filling = true;
        GameObject.Find("Filing Sound").GetComponent<AudioSource>().Play();
    }
    public void fil_the_jail_bars_up()
    {
        this.transform.GetChild(0).GetComponent<Animator>().SetBool("fil_it_now", false);
        start_filling = false;
        GameObject.Find("Filing Sound").GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Reuses the hack_terminal animator parameter for the pickup pose; stand_up_after_pick_up
    /// clears it.
    /// </summary>
    public void pick_tnt_dynamite_sticks()
    {
        this.transform.GetChild(0).GetComponent<Animator>().SetBool("hack_terminal", true);
    }
    public void stand_up_after_pick_up()
    {
        this.transform.GetChild(0).GetComponent<Animator>().SetBool("hack_terminal", false);
    }
 
}

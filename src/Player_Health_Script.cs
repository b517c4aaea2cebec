using UnityEngine;
using System.Collections;

/// <summary>
/// Ends the level when the health slider reaches zero, after a scripted steer-away and explosion.
/// </summary>
public class Player_Health_Script : MonoBehaviour {

    bool once;
    public UnityEngine.UI.Slider health_bar;
    public GameObject explosion_spawn;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
        // once makes sure the ending runs only one time even though the bar stays at zero.
        if(once == false && health_bar.value == 0)
        {
            once = true;
            StartCoroutine(turn_left());
        }
	}


    IEnumerator turn_left()
    {
        // Sends messages to the object named "MAIN" so it brakes and steers left before the
        // explosion shows.
        GameObject.Find("MAIN").SendMessage("HandBrakeDown");
        GameObject.Find("MAIN").SendMessage("SteerLeftDown");
        explosion_spawn.SetActive(true);
        yield return new WaitForSeconds(4);
        GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
    }
	public void health_detector(int amount)
    {
        // Lowers health by amount; the slider keeps the value within its own minimum and maximum.
        health_bar.value -= amount;
    }
}

/*
 * Records which side the player last entered from, by watching for trigger colliders named for
 * each side; the two public flags hold the result.
 */
using UnityEngine;

public class Path_Selector_Final_Enemy : MonoBehaviour {

    public bool player_entered_from_left;
    public bool player_entered_from_right;

	// Use this for initialization
	void Start () {
            
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        // Each named trigger sets both flags, so after either one exactly one flag is true;
        // colliders with other names change nothing.
        if (col.transform.name.Equals("Entered_From_right_Side"))
        {
            player_entered_from_right = true;
            player_entered_from_left = false;
        }
        if (col.transform.name.Equals("Entered_From_left_Side"))
        {
            player_entered_from_left = true;
            player_entered_from_right = false;
        }
    }
}

/*
 * Calls challangeComplete on the assigned gameplay script when a collider whose own tag is Player
 * enters.
 */
using UnityEngine;

public class ChallangeMode_Complete : MonoBehaviour
{
    public GamePlay_Script gsh;

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag.Equals("Player"))
        {
            gsh.challangeComplete();
        }
    }
}

/*
 * Uses the same side test as DamgeDirection but along z. On Player trigger entry,
 * player.damgeLeft2 is true when this object's z is at or below the player's z, and false
 * otherwise.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
 

public class DamgeSideDirection : MonoBehaviour
{
    public Transform tr;
    public Player player;

    void Start()
    {
        tr = GetComponent<Transform>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            if (this.transform.position.z > player.transform.position.z)
            {
                player.damgeLeft2 = false;

            }
            else
            {
                player.damgeLeft2 = true;
            }


        }
    }
}

/*
 * On trigger entry by a Player-tagged collider, records which side the hit came from.
 * player.damgeLeft is true when this object's x is at or left of the player's x, and false when it
 * is to the right.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
 


public class DamgeDirection :  MonoBehaviour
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
            
            if (this.transform.position.x > player.transform.position.x)
            {
                player.damgeLeft = false;

            }
            else
            {
                player.damgeLeft = true;
            }


        }
    }
   
}

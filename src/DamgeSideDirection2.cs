/*
 * While the player stays in the trigger, starts deathCam's poison sequence unless poisonCheck
 * shows one is already running.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
 

public class DamgeSideDirection2 : DamgeSideDirection
{
    public DeathCam deathCam;

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            if (deathCam.poisonCheck == false)
            {

                deathCam.PoisonZoom();


            }


        }
    }


}

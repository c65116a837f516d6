/*
 * Kills the player on contact: zeroes hp, refreshes it, and starts DisAbleScript on deathCam by
 * name.
 */
using UnityEngine;

public class VeryBottomFailWall : MonoBehaviour
{
    public Player player;

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            player.playerHp = 0;
            player.UpdateHp();
            player.deathCam.StartCoroutine("DisAbleScript");
        }
    }
}

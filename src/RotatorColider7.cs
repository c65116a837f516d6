/*
 * Trigger between floors 7 and 8. Entry raises myFloor to at least 8, faces the player Left, shows
 * stage8, hides the delate objects and advances myfloor_int. Exit restores them, hides stage7 and
 * sets delateNumber to 8.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotatorColider7 : MonoBehaviour
{
    public Player player;
    public GameObject stage7;
    public GameObject stage8;

    public List<GameObject> delate = new List<GameObject>();

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            if (player.myFloor < 8)
            {
                player.myFloor = 8;
            }

            player.direction = Player.RotateDir.Left;

            // Only 7, from RotatorColider6's exit, snaps the player; Save's floor 8 uses this spot
            // raised by 0.2.
            if ( player.delateNumber==7)
            {
                player.delete = true;

                player.transform.position = new Vector3(-10.65951f, 66.81163f, 10.39129f);

            }

            stage8.SetActive(true);
            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(false);
            }
            player.myfloor_int++;
            player.Setting_Floor_Update();
       }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player.delete = false;
            player.delateNumber = 8;
            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(true);
            }
            stage7.SetActive(false);
        }
    }
}

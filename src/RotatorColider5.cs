/*
 * Trigger between floors 5 and 6. Entry raises myFloor to at least 6, faces the player Right,
 * shows stage6, hides the delate objects and advances myfloor_int. Exit restores them, hides
 * stage5 and sets delateNumber to 6.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotatorColider5 : MonoBehaviour
{
    public Player player;
    public GameObject stage5;
    public GameObject stage6;

    public List<GameObject> delate = new List<GameObject>();


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {



            if (player.myFloor < 6)
            {
                player.myFloor = 6;
            }
            player.direction = Player.RotateDir.Right;

            // Unlike the first four triggers, only one value snaps here, and delateNumber stays 5
            // until this trigger's exit writes 6.
            if (player.delateNumber == 5)
            {
                player.delete = true;
                player.transform.position = new Vector3(10.60141f, 47.27164f, -10.43f);

            }

            stage6.SetActive(true);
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
            player.delateNumber = 6;
            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(true);
            }
            stage5.SetActive(false);
        }
    }
}

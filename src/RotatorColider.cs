/*
 * Trigger between floors 1 and 2. Entry raises myFloor to at least 2, turns the player Right,
 * hides the delate objects, shows stage2 and advances myfloor_int. Exit restores the delate
 * objects, hides stage1 and sets delateNumber to 2, the value RotatorColider2 tests on entry.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotatorColider : MonoBehaviour
{
    public Player player;
    public GameObject stage1;
    public GameObject stage2;
    public GameObject signal_Arrow;
    public List<GameObject> delate = new List<GameObject>();

    private void Start()
    {
        // delete starts true here, and each trigger's exit clears it.
        player.delete = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            if (player.myFloor < 2)
            {
                player.myFloor = 2;
            }
            
            player.direction = Player.RotateDir.Right;

            // Only 1 or 5 snaps the player to this floor's fixed spot and resets the value to 0;
            // other values, such as Save's 999, leave the position alone.
            if(player.delateNumber == 1 || player.delateNumber == 5)
            {
                player.delateNumber = 0;
                player.delete = true;
                player.transform.position = new Vector3(10.65222f, 8.191637f, -10.47f);
             }

            
            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(false);
            }
            stage2.SetActive(true);

            player.myfloor_int++;
            player.Setting_Floor_Update();
        }
        if(signal_Arrow != null)
        {
            signal_Arrow.gameObject.SetActive(false);
        }
    }


    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player.delete = false;
            player.delateNumber = 2;

            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(true);
            }
            stage1.SetActive(false);
        }
    }
}

/*
 * Trigger between floors 3 and 4. Entry raises myFloor to at least 4, faces the player Left, shows
 * stage4, hides the delate objects and advances myfloor_int before refreshing the floor display.
 * Exit restores the objects, hides stage3 and sets delateNumber to 4.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotatorColider3 : MonoBehaviour
{
    public Player player;
    public GameObject stage3;
    public GameObject stage4;

    public List<GameObject> delate = new List<GameObject>();

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {



            if (player.myFloor < 4)
            {
                player.myFloor = 4;
            }

            player.direction = Player.RotateDir.Left;

            // Snaps only for 3, set by RotatorColider2's exit, or 7, and normalises the value to
            // 3.
            if ( player.delateNumber == 3 || player.delateNumber == 7)
            {
                player.delateNumber = 3;
                player.delete = true;
                player.transform.position = new Vector3(-10.5664f, 27.73164f, 10.49f);

            }
            stage4.SetActive(true);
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
            player.delateNumber = 4;
            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(true);
            }
            stage3.SetActive(false);
        }
    }
}

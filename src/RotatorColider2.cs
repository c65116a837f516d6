/*
 * Trigger between floors 2 and 3, giving floor 3 and direction Back. Entry shows stage3, hides the
 * delate objects and advances myfloor_int. Exit restores them, hides stage2, sets delateNumber to
 * 3 for RotatorColider3 and always disables the RotateLight.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotatorColider2 : MonoBehaviour
{
    public Player player;
    public RotateLight rotateLight;
    public GameObject stage2;
    public GameObject stage3;

    public List<GameObject> delate = new List<GameObject>();

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (player.myFloor < 3)
            {
                player.myFloor = 3;
            }

            player.direction = Player.RotateDir.Back;

            // delateNumber 2, from RotatorColider's exit, or 6 snaps the player; 6 is rewritten to
            // 2.
            if ( player.delateNumber == 2|| player.delateNumber == 6)
            {
                player.delete = true;

                // The light is enabled only on the snapping path, and enabling it restarts its
                // 180-step turn when its object is active.
                rotateLight.enabled = true;
                player.delateNumber = 2;
                player.transform.position = new Vector3(10.47f, 17.96164f, 10.64559f);

            }

            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(false);
            }
            stage3.SetActive(true);

            player.myfloor_int++;
            player.Setting_Floor_Update();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player.delete = false;
            player.delateNumber = 3;
            rotateLight.enabled = false;
            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(true);
            }
            stage2.SetActive(false);
        }
    }
}

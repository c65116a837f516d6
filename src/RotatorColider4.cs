/*
 * Trigger between floors 4 and 5, giving floor 5 and direction Front. Entry shows stage5, hides
 * the delate objects and advances myfloor_int. Exit restores them, hides stage4, disables the
 * RotateLight and sets delateNumber to 5 for RotatorColider5.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotatorColider4 : MonoBehaviour
{
    public Player player;
    public GameObject stage4;
    public GameObject stage5;
    public RotateLight rotateLight;
    public List<GameObject> delate = new List<GameObject>();

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            if (player.myFloor < 5)
            {
                player.myFloor = 5;
            }

            player.direction = Player.RotateDir.Front;

            // 4, from RotatorColider3's exit, or 8 snaps the player and turns on the light, which
            // starts a new 180-step turn.
            if ( player.delateNumber == 4|| player.delateNumber == 8)
            {
                player.delateNumber = 4;
                player.delete = true;
                rotateLight.enabled = true;
                player.transform.position = new Vector3(-10.47f, 37.50164f, -10.62811f);

            }

            stage5.SetActive(true);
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
            player.delateNumber = 5;
            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(true);
            }
            stage4.SetActive(false);
            // The light is switched off on every exit, whether or not entry turned it on.
            rotateLight.enabled = false;
        }
    }
}

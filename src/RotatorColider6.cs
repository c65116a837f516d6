/*
 * Trigger between floors 6 and 7, giving floor 7 and direction Back. Entry hides the delate
 * objects, shows stage7 and advances myfloor_int. Exit restores them, hides stage6, disables the
 * RotateLight and sets delateNumber to 7 for RotatorColider7.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotatorColider6 : MonoBehaviour
{
    public Player player;
    public RotateLight rotateLight;
    public GameObject stage6;
    public GameObject stage7;

    public List<GameObject> delate = new List<GameObject>();


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {

            if (player.myFloor < 7)
            {
                player.myFloor = 7;
            }

            player.direction = Player.RotateDir.Back;

            // Only 6, from RotatorColider5's exit, snaps the player and starts the light's turn.
            if (player.delateNumber == 6)
            {
                player.delete = true;
                rotateLight.enabled = true;

                player.transform.position = new Vector3(10.47f, 57.04165f, 10.73374f);

            }


            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(false);
            }
            stage7.SetActive(true);

            player.myfloor_int++;
            player.Setting_Floor_Update();
        }

     }



    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player.delete = false;
            player.delateNumber = 7;
            rotateLight.enabled = false;
            for (int i = 0; i < delate.Count; i++)
            {
                delate[i].SetActive(true);
            }
            stage6.SetActive(false);
        }
    }
}

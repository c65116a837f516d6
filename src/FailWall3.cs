/*
 * When the player falls into this trigger, snaps the tracking camera to y = 24.67, shows stage3
 * and hides stage7. It then sets groundCheck and lowers myfloor_int by 4 before refreshing the
 * floor display.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;



public class FailWall3 : MonoBehaviour
{
    public CamraTracking camraTracking;
    public Player player;
    public GameObject stage3;

    public GameObject stage7;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Position and target both go to the same height with smoothTime 0, so the camera
            // jumps instead of easing.
            camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 24.670f, camraTracking.transform.position.z);
            camraTracking.smoothTime = 0f;
            camraTracking.targetPosition = new Vector3(0, 24.67f, 0f);

            stage3.SetActive(true);
            stage7.SetActive(false);
            player.groundCheck = true;
            player.myfloor_int -= 4;

            player.Setting_Floor_Update();
        }
    }
}

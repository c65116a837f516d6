/*
 * When the player falls into this trigger, snaps the tracking camera to y = 14.17, shows stage2
 * and hides stage6. It then sets groundCheck and lowers myfloor_int by 4 before refreshing the
 * floor display.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;



public class FailWall2 : MonoBehaviour
{
    public CamraTracking camraTracking;
    public Player player;
    public GameObject stage2;

    public GameObject stage6;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Position and target both go to the same height with smoothTime 0, so the camera
            // jumps instead of easing.
            camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 14.17f, camraTracking.transform.position.z);
            camraTracking.smoothTime = 0f;
            camraTracking.targetPosition = new Vector3(0, 14.17f, 0f);

            stage2.SetActive(true);
            stage6.SetActive(false);
            player.groundCheck = true;
            player.myfloor_int -= 4;

            player.Setting_Floor_Update();
        }
    }
}

/*
 * When the player falls into this trigger, snaps the tracking camera to y = 33.709, shows stage4
 * and hides stage8. It then sets groundCheck and lowers myfloor_int by 4 before refreshing the
 * floor display.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;



public class FailWall4 : MonoBehaviour
{
    public CamraTracking camraTracking;
    public Player player;
    public GameObject stage4;

    public GameObject stage8;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Position and target both go to the same height with smoothTime 0, so the camera
            // jumps instead of easing.
            camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 33.709f, camraTracking.transform.position.z);
            camraTracking.smoothTime = 0f;
            camraTracking.targetPosition = new Vector3(0, 33.709f, 0f);

            stage4.SetActive(true);
            stage8.SetActive(false);
            player.groundCheck = true;
            player.myfloor_int -= 4;

            player.Setting_Floor_Update();
        }
    }
}

/*
 * When the player falls into this trigger, snaps the tracking camera to y = 3.67 and activates
 * stage1. It deactivates stage5 if assigned, and lowers player.myfloor_int by 4 before calling
 * Setting_Floor_Update.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;



public class FailWall1 : MonoBehaviour
{
    public CamraTracking camraTracking;
    public Player player;

    public GameObject stage1;
    public GameObject stage5;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Position and target both go to the same height with smoothTime 0, so the camera
            // jumps instead of easing.
            camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 3.67f, camraTracking.transform.position.z);
            camraTracking.smoothTime = 0f;
            camraTracking.targetPosition = new Vector3(0, 3.67f, 0f);

            stage1.SetActive(true);
            if(stage5!=null)
            {
                stage5.SetActive(false);

            }
            // The wall hides itself when scene1_Ending is set; otherwise it sets groundCheck.
            if (player.ui.scene1_Ending != null)
            {

                gameObject.SetActive(false);
            }
            else
            {
                player.groundCheck = true;
            }

            player.myfloor_int -= 4;
            player.Setting_Floor_Update();
        }
    }
}

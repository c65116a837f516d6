/*
 * When the player enters this trigger, sends the tracking camera 10.60558 units lower with
 * smoothTime 0. If player.ui.scene1_Ending is set, this wall deactivates itself; otherwise the
 * player's groundCheck is set.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;



public class FailWall : MonoBehaviour
{
    public CamraTracking camraTracking;
    public Player player;
    
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            camraTracking.smoothTime = 0f;
            camraTracking.targetPosition = camraTracking.transform.position + new Vector3(0, -10.60558f, 0f);
 
            if(player.ui.scene1_Ending!=null)
            {
                
                gameObject.SetActive(false);
            }
            else
            {
                player.groundCheck = true;
            }
        }
    }
}

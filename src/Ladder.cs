/*
 * While a Player-tagged collider stays in this trigger and the referenced player has ladderCheck
 * set, it moves that player to the ladder's x and z each physics step while keeping the player's
 * own height.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Ladder : MonoBehaviour
{
    public Player player;
    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            if(player.ladderCheck)
            {
                Vector3 climbPosition = Vector3.zero;
                climbPosition.x = this.transform.position.x;
                climbPosition.z = this.transform.position.z;
                climbPosition.y = player.transform.position.y;
                player.transform.position = climbPosition;
            }
        }
    }
}

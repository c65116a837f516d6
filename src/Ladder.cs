using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Keeps a climbing player on the ladder's X and Z while leaving the height free.
/// </summary>
public class Ladder : MonoBehaviour
{
    public Player player;
    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            if(player.ladderCheck)
            {
                Vector3 temp = Vector3.zero;
                temp.x = this.transform.position.x;
                temp.z = this.transform.position.z;
                // Only Y comes from the player, so vertical climbing continues while horizontal
                // drift is removed.
                temp.y = player.transform.position.y;
                player.transform.position = temp;
            }
        }
    }
}

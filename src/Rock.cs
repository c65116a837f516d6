/*
 * On the player's trigger entry, hides the optional poison object, revives the linked Npc unless
 * ending is set, starts the quest stage's chat, then deactivates its own object so it can fire
 * only once.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class Rock : MonoBehaviour
{
    public GameObject poison;
    public Npc npc;
    public Quest_Stage quest_Stage;
    public bool ending;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if(poison != null)
            {
                poison.SetActive(false);
            }
            if (!ending)
            {
                npc.rescueCheck = true;
                npc.animator.SetTrigger("Revival2");
                
            }
            quest_Stage.enabled = true;
            quest_Stage.Chat_Start();

            this.gameObject.SetActive(false);
        }

    }
}

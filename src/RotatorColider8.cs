/*
 * Final trigger: when the player enters, it shows the clear popup and sets the player's
 * stageClearCheck.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotatorColider8 : MonoBehaviour
{
    public ClearPopup clearPopup;
    public Player player;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            clearPopup.gameObject.SetActive(true);
            player.stageClearCheck = true;
        }
    }
   
}

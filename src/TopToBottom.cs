/*
 * Deactivates its own GameObject when a collider tagged "Player" enters its trigger.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class TopToBottom : MonoBehaviour
{
    public ObscuredBool check = false;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            this.gameObject.SetActive(false);
        }
    }

}

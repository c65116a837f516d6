/*
 * Moves this object left at 10 units per second scaled by a, and hides it when a Player-tagged
 * collider overlaps it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;


public class CannonBall : MonoBehaviour
{
    
    ObscuredInt a = 1;

    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        transform.Translate(Vector3.left * 10f * Time.deltaTime * a);

    }


}

/*
 * When a Spear-tagged collider enters the trigger, waits 4 s and then sets
 * spearControl.delayCheck, which makes that spear retract.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpearCheck : MonoBehaviour
{

    public SpearControl spearControl;
    IEnumerator Delay()
    {

        yield return new WaitForSeconds(4f);
        spearControl.delayCheck = true;


    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Spear"))
        {
            Debug.Log("dsd");
            StartCoroutine("Delay");

        }
    }
}

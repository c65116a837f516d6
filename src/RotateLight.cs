/*
 * While enabled, turns the light one degree about Y every 0.03 seconds for 180 steps, taking its
 * yaw from the decreasing rotateAmount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RotateLight : MonoBehaviour
{
    public ObscuredFloat rotateAmount;

    IEnumerator RotateLight1() {

        for (int i = 0; i < 180; i++)
        {
            // Example: starting at 180, yaw goes from 140.6 down to -38.4.
            rotateAmount-= 1;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.03f);
            transform.rotation = Quaternion.Euler(39.56f, (float)rotateAmount - 38.4f, 0);
       }
    }

    private void OnEnable()
    {
        StartCoroutine(RotateLight1());
    }
}

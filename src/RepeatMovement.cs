/*
 * Moves an object back and forth along its own x axis at 10 units per second times a. It reverses
 * at left_Limit and right_Limit, tested on local x, or on local y when updown is set. On each turn
 * it steps rotater.sr through a ramp. LeftCheck is a busy flag: it is set when a turn coroutine
 * starts and cleared after that coroutine's last step, so Update starts no second turn while one
 * runs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 

public class RepeatMovement : MonoBehaviour
{
    public ObscuredInt a = 1;
    public ObscuredBool LeftCheck;

    public Rotater rotater;

    public ObscuredFloat left_Limit = -8.5f;
    public ObscuredFloat right_Limit = 8.5f;

    public bool updown;

    IEnumerator LeftRotation()
    {
        // Ends with a = -1, which through the negated translate in Update moves toward +x, away
        // from the left limit.
        a = 0;
        LeftCheck = true;
        a = -1;
        rotater.sr = 0;
        // sr ramps through 0, 300, 600, 1200 and 1500 in 0.1 s steps, so the turn lasts about 0.4
        // s.
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        rotater.sr = 300;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        rotater.sr = 600;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        rotater.sr = 1200;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        rotater.sr = 1500;
        LeftCheck = false;
    }

    IEnumerator RightRotation()
    {

        a = 0;
        LeftCheck = true;
        // a = 1 moves toward -x, back from the right limit; sr ramps down to -1500, mirroring
        // LeftRotation.
        a = 1;
        rotater.sr = 0;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        rotater.sr = -300;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        rotater.sr = -600;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        rotater.sr = -1200;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        rotater.sr = -1500;
        LeftCheck = false;

    }
    void Update()
    {
        if (updown == false)
        {
            if (transform.localPosition.x < left_Limit)
            {
                if (LeftCheck == false)
                {


                    StartCoroutine("LeftRotation");

                }
            }
            else if (transform.localPosition.x > right_Limit)
            {

                if (LeftCheck == false)
                {


                    StartCoroutine("RightRotation");
                }

            }
        }
        else
        {

            // In this mode the limits are tested against local y, while translation still runs
            // along the object's own x axis.
            if (transform.localPosition.y < left_Limit)
            {
                if (LeftCheck == false)
                {


                    StartCoroutine("LeftRotation");

                }
            }
            else if (transform.localPosition.y > right_Limit)
            {

                if (LeftCheck == false)
                {


                    StartCoroutine("RightRotation");
                }

            }



        }

        // Translate defaults to Space.Self, so the movement follows the object's rotation.
        transform.Translate(new Vector3(-1f, 0f, 0f) * 10f * Time.deltaTime * a);

    }

    /// <summary>
    /// Clears the busy flag on enable, since deactivating the object stops a running turn coroutine
    /// before its last step.
    /// </summary>
    void OnEnable()
    {
        LeftCheck = false;
    }


}

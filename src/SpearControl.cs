/*
 * Drives a spear that extends and retracts along its y scale. While delayCheck is false, Update
 * grows the scale by 5 per second up to 0.88936. While it is true, Update shrinks the scale by 7
 * per second as long as it is at least 0.25. On enable, the spear starts retracted and waits time
 * seconds; 2.5 s later it shakes, and 0.5 s after that it extends. A Spear trigger retracts it
 * after 3 s, then shakes and extends it the same way.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Corutin_Optimization;
using System.Collections;
using UnityEngine;

public class SpearControl : MonoBehaviour
{

    public ObscuredBool delayCheck = false;


    public Shake shake;

    public ObscuredFloat time;

    IEnumerator Delay()
    {

        yield return YieldInstructionCache.WaitForSeconds(3f);
        delayCheck = true;

        yield return YieldInstructionCache.WaitForSeconds(2.5f);
        shake.StartCoroutine("ShakeCt");
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        delayCheck = false;

    }

    IEnumerator Delay0()
    {
        
        yield return YieldInstructionCache.WaitForSeconds(2.5f);
        shake.StartCoroutine("ShakeCt");
        yield return YieldInstructionCache.WaitForSeconds(0.5f);
        delayCheck = false;


    }
    IEnumerator Delay_Start()
    {
        delayCheck = true;
      
        yield return YieldInstructionCache.WaitForSeconds(time);
        StartCoroutine(Delay0());
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Spear"))
        {
            StartCoroutine(Delay());

        }
    }

    private void Update()
    {
        
        if (!delayCheck)
        {
           
          
            // The check comes before the step, so the last frame can push the scale past the limit
            // by one frame's change.
            if (transform.localScale.y< 0.88936f)
                transform.localScale += new Vector3(0, 5f * Time.deltaTime, 0);


        }else if (delayCheck)
        {
            
            if (transform.localScale.y >= 0.25)
            {
                transform.localScale -= new Vector3(0, 7f * Time.deltaTime, 0);
            }
        }
        
    }

    private void OnEnable()
    {
        StartCoroutine(Delay_Start());

    }





}

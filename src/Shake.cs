/*
 * Jolts the object with six small local moves, 0.1 s apart, about half a second in all. The x
 * steps sum to 0 (0.02-0.01+0.01-0.02+0.01-0.01), and the y steps do too, so the object returns to
 * its start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Corutin_Optimization;
using System.Collections;
using UnityEngine;

public class Shake : MonoBehaviour
{

    
    /// <summary>
    /// SpearControl starts this coroutine by the name "ShakeCt", so renaming it breaks those calls.
    /// </summary>
    IEnumerator ShakeCt()
    {
        transform.Translate(new Vector3(0.02f, 0.01f, 0));
        yield return YieldInstructionCache.WaitForSeconds(0.1f);
            transform.Translate(new Vector3(-0.01f, -0.02f, 0));

            yield return YieldInstructionCache.WaitForSeconds(0.1f);
            transform.Translate(new Vector3(0.01f, 0.02f, 0));
            yield return YieldInstructionCache.WaitForSeconds(0.1f);
            transform.Translate(new Vector3(-0.02f, -0.04f, 0));

            yield return YieldInstructionCache.WaitForSeconds(0.1f);
            transform.Translate(new Vector3(0.01f, 0.02f, 0));
            yield return YieldInstructionCache.WaitForSeconds(0.1f);
            transform.Translate(new Vector3(-0.01f, 0.01f, 0));
    }

    


}

/*
 * Replays a "revival" animation on three animators every four seconds while the component is
 * enabled. The loop starts in OnEnable. Unity stops a MonoBehaviour's coroutines when it is
 * disabled, so each enable runs one fresh loop and no loops pile up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rank_Animation : MonoBehaviour
{
   public Animator animator;
   public Animator animator2;
   public Animator animator3;
   /// <summary>
   /// These 32 references carry HideInInspector, so they stay public but are not shown in the
   /// Inspector, unlike the _3 set below, which is shown.
   /// </summary>
   [HideInInspector]public GameObject black_knight;
   [HideInInspector]public GameObject white_knight;
   [HideInInspector]public GameObject king_knight;
   [HideInInspector]public GameObject king_women_knigh;
   [HideInInspector]public GameObject king_Sentry;
   [HideInInspector]public GameObject skeleton_king;
   [HideInInspector]public GameObject skeleton_knight;
   [HideInInspector]public GameObject skeleton_Sentry;
   [HideInInspector]public GameObject grand;
   [HideInInspector]public GameObject skeleton;
   [HideInInspector]public GameObject merry;
   [HideInInspector]public GameObject duver;
   [HideInInspector]public GameObject durabel;
   [HideInInspector]public GameObject king;
   [HideInInspector]public GameObject queen;
   [HideInInspector]public GameObject princess;   
   [HideInInspector]public GameObject black_knight_2;
   [HideInInspector]public GameObject white_knight_2;
   [HideInInspector]public GameObject king_knight_2;
   [HideInInspector]public GameObject king_women_knigh_2;
   [HideInInspector]public GameObject king_Sentry_2;
   [HideInInspector]public GameObject skeleton_king_2;
   [HideInInspector]public GameObject skeleton_knight_2;
   [HideInInspector]public GameObject skeleton_Sentry_2;
   [HideInInspector]public GameObject grand_2;
   [HideInInspector]public GameObject skeleton_2;
   [HideInInspector]public GameObject merry_2;
   [HideInInspector]public GameObject duver_2;
   [HideInInspector]public GameObject durabel_2;
   [HideInInspector]public GameObject king_2;
   [HideInInspector]public GameObject queen_2;
   [HideInInspector]public GameObject princess_2;
  
   public GameObject black_knight_3;
   public GameObject white_knight_3;
   public GameObject king_knight_3;
   public GameObject king_women_knigh_3;
   public GameObject king_Sentry_3;
   public GameObject skeleton_king_3;
   public GameObject skeleton_knight_3;
   public GameObject skeleton_Sentry_3;
   public GameObject grand_3;
   public GameObject skeleton_3;
   public GameObject merry_3;
   public GameObject duver_3;
   public GameObject durabel_3;
   public GameObject king_3;
   public GameObject queen_3;
   public GameObject princess_3;
   
    IEnumerator RepeatAnimataion()
    {
        // The trigger is set on all three animators as soon as the component is enabled and again
        // after each 4 s wait. The loop only ends when the coroutine is stopped, for example by
        // disabling the object.
        while (true)
        {
            
            animator.SetTrigger("revival");
            animator2.SetTrigger("revival");
            animator3.SetTrigger("revival");
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(4);
        }
    }
    void OnEnable()
    {
        // Started here rather than in Start so that the animation loop restarts every time the
        // object is re-enabled.
        StartCoroutine(RepeatAnimataion());
    }
}

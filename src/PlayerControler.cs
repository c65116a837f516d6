/*
 * Mirrors Player state onto the animated model each frame. It sets the model's yaw from direction
 * and h and drives the ladder, Jump and Speed animator parameters. It also freezes the climb
 * animation when there is no vertical input. It only reads Player fields, and its own ladderCheck
 * marks that the short start-up delay at the beginning of a climb has passed. Anim_Die turns on
 * root motion and fires the Die trigger.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerControler : MonoBehaviour
{
    public Animator animator;
    public Player player;
    /// <summary>
    /// This is separate from player.ladderCheck. It is set 0.12 s after a climb starts and reset
    /// when the climb ends. Until it is set, an idle climb is not frozen.
    /// </summary>
    public ObscuredBool ladderCheck;

    public void Anim_Die()
    {
        animator.applyRootMotion = true;
        animator.SetTrigger("Die");
    }

    /// <summary>
    /// Plays the animation at double speed for 0.12 s, then marks the start-up as done.
    /// </summary>
    System.Collections.IEnumerator FadeWait()
    {
        animator.speed = 2.0f;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.12f);
        ladderCheck = true;
    }

    void Update()
    {

        // On a ladder, the model faces a fixed yaw for each direction, whatever the value of h.
        if (player.ladderCheck)
        {
            switch (player.direction)
            {
                case Player.RotateDir.Front:
                    transform.rotation = Quaternion.Euler(0, 0, 0);
                    break;

                case Player.RotateDir.Right:
                    transform.rotation = Quaternion.Euler(0, 270, 0);
                    break;

                case Player.RotateDir.Back:
                    transform.rotation = Quaternion.Euler(0, 180, 0);
                    break;

                case Player.RotateDir.Left:
                    transform.rotation = Quaternion.Euler(0, 90, 0);
                    break;

            }

            if (!ladderCheck)
            {
                StartCoroutine(FadeWait());
            }

            animator.SetBool("ladder", true);

            // Vertical input beyond 0.3 either way plays the climb at 1.5 speed. When idle after
            // the start-up, speed 0 holds the current pose.
            if (player.v > 0.3f || player.v < -0.3f)
            {
                animator.speed = 1.5f;
            }

            else if (ladderCheck)
            {
                animator.speed = 0.0f;
            }

        }

        else if (!player.ladderCheck)
        {
            // Leaving the ladder restores normal speed and resets the flag, so the next climb
            // repeats the start-up.
            animator.SetBool("ladder", false);
            animator.speed = 1.0f;
            ladderCheck = false;
        }

        // UpdateHp clamps health to exactly 0, so this test matches the zero-health check further
        // down.
        if (player.playerHp != 0.0f && !player.stageClearCheck)
        {
            // Each step from Front to Right, Back and Left turns every facing by -90 degrees about
            // y, in line with the movement axes in Player.Update. During the rotation window, only
            // the idle facing is applied.
            switch (player.direction)
            {
                case Player.RotateDir.Front:
                    if (player.h == 0.0f && !player.ladderCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                    }

                    else if (player.h < 0.0f && !player.ladderCheck && !player.rotateCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 270, 0);
                    }

                    else if (player.h > 0.0f && !player.ladderCheck && !player.rotateCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 90, 0);
                    }
                    break;


                case Player.RotateDir.Right:
                    if (player.h == 0.0f && !player.ladderCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 90, 0);
                    }

                    else if (player.h < 0.0f && !player.ladderCheck && !player.rotateCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                    }

                    else if (player.h > 0.0f && !player.ladderCheck && !player.rotateCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                    }

                    break;

                case Player.RotateDir.Back:
                    if (player.h == 0.0f && !player.ladderCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                    }

                    else if (player.h < 0.0f && !player.ladderCheck && !player.rotateCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 90, 0);
                    }

                    else if (player.h > 0.0f && !player.ladderCheck && !player.rotateCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 270, 0);
                    }
                    break;

                case Player.RotateDir.Left:
                    if (player.h == 0.0f && !player.ladderCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 270, 0);
                    }

                    else if (player.h < 0.0f && !player.ladderCheck && !player.rotateCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 0, 0);
                    }

                    else if (player.h > 0.0f && !player.ladderCheck && !player.rotateCheck)
                    {
                        transform.rotation = Quaternion.Euler(0, 180, 0);
                    }

                    break;
            }

            // Jump is true only when the player is airborne, outside a Down trigger and not
            // climbing.
            if (!player.controller.isGrounded && !player.DownCheck && !player.ladderCheck)
            {
                animator.SetBool("Jump", true);
            }

            else
            {
                animator.SetBool("Jump", false);
            }

            if (!player.rotateCheck)
            {
                // Speed receives the signed h, and 0 during the rotation window.
                animator.SetFloat("Speed", player.h);
            }

            else
            {
                animator.SetFloat("Speed", 0.0f);
            }
        }

        else
        {
            animator.SetBool("Jump", false);
        }

        // Stage clear fixes the yaw at 270 and stops the run animation.
        if (player.stageClearCheck)
        {
            transform.rotation = Quaternion.Euler(0, 270, 0);
            animator.SetFloat("Speed", 0.0f);
        }


        // Zero health clears every locomotion parameter. The death animation itself starts through
        // Anim_Die.
        if (player.playerHp <= 0.0f)
        {
            animator.SetBool("ladder", false);
            animator.SetBool("Jump", false);
            animator.SetFloat("Speed", 0.0f);
        }

    }

}

/*
 * Moves the player with a CharacterController and keeps its health, ladder, jump and damage state.
 * Each frame, Update maps the horizontal input h onto the world axis chosen by direction, applies
 * gravity to verticalVelocity, starts jumps and fall damage, and moves the controller. The trigger
 * callbacks set the flags Update reads (ladderCheck, DownCheck, ladderTopCheck, check), move the
 * player on ladders, and take health for tagged hazards. Hazard hits share one pattern: set
 * moveDamg and damgeCheck, start FadeWait, raise check so no further hazard hit lands until
 * FadeWait clears it, subtract health, then call UpdateHp to refresh the UI. Short coroutines
 * clear ladderJumpCheck and rotateCheck after fixed delays and so act as cooldowns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Text;

public class Player : MonoBehaviour
{
    [HideInInspector]
    public CharacterController controller;
    [HideInInspector]
    public ObscuredFloat verticalVelocity;
    [HideInInspector]
    public ObscuredBool StopCheck;
    [HideInInspector]
    public DeathCam deathCam;
    [HideInInspector]
    public ObscuredInt delateNumber;
    [HideInInspector]
    public ObscuredBool delete;
    [HideInInspector]
    public CamraTracking camraTracking;
    [HideInInspector]
    public ObscuredBool damgeLeft;
    [HideInInspector]
    public ObscuredBool damgeLeft2;

    public AudioSource audioSource;
    [HideInInspector]
    public ObscuredFloat gravity = 35.0f;
    [HideInInspector]
    public ObscuredFloat jumpForce = 10.0f;
    [HideInInspector]
    public ObscuredBool check = false;
    public ObscuredFloat playerHp = 100.0f;

    [HideInInspector]
    public ObscuredInt direction = RotateDir.Front;
    // The values of direction: 1 runs along +x, 2 along +z, 3 along -x, 4 along -z.
    public static class Direciton { public const int right = 1, left = 3; }
    public static class RotateDir { public const int Front = 1, Right = 2, Back = 3, Left = 4; }

    [HideInInspector]
    public ObscuredBool ladderCheck = false;
    public ObscuredBool ladderTopCheck;
    [HideInInspector]
    public ObscuredBool ladderJumpCheck = false;
    [HideInInspector]
    public ObscuredBool horizontalCamera = true;
    [HideInInspector]
    public ObscuredInt myFloor = 1;

    [HideInInspector]
    public ObscuredBool rotateCheck;

    [HideInInspector]
    public ObscuredBool groundCheck;
    /// <summary>
    /// Input values read by Update and the ladder code. Quest_Check_Co zeroes them every frame to
    /// freeze the player.
    /// </summary>
    public ObscuredFloat h;

    public ObscuredFloat v;
    public ObscuredBool j;
    [HideInInspector]
    public ObscuredFloat playerSpeed = 4.0f;

    [HideInInspector]
    public ObscuredBool DownCheck;
    [HideInInspector]
    public ObscuredBool damgeCheck;
    [HideInInspector]
    public ObscuredVector3 moveDamg;
    [HideInInspector]
    public Color damageColor = new Color(1.0f, 0.498f, 0.498f, 1.0f);
    [HideInInspector]
    public ChageHpColor chageHpColor;
    [HideInInspector]
    public Renderer rendererColor;
    [HideInInspector]
    public ObscuredBool stageClearCheck;
    public AudioSource jumpSound;
    [HideInInspector]
    public Setting setting;
    [HideInInspector]
    public FollowPlayer followPlayer;
    [HideInInspector]
    public ObscuredFloat max_Player_Hp;
    [HideInInspector]
    public UI ui;



    public Joystick joystick;
    /// <summary>
    /// Start adds 2 to this and raises it to at least 1.
    /// </summary>
    public ObscuredInt damage;
    [HideInInspector]
    public ObscuredInt super_Armor_Probability;
    [HideInInspector]
    public ObscuredInt bonus_hp;
    /// <summary>
    /// Reused by UpdateHp to build the health text.
    /// </summary>
    StringBuilder sb = new StringBuilder();
    public ParticleSystem super_Armor_Particle;
    public Stage_Quest_Achivement stage_Quest_Achivement;
    public ObscuredBool quest_Check;
    public ObscuredInt myfloor_int;

    ObscuredInt random = 0;



    public void Setting_Floor_Update()
    {
        stage_Quest_Achivement.item.Setting_Floor_Update();
    }



    /// <summary>
    /// Clamps playerHp to the range 0 to max_Player_Hp, then writes "hp / max" to the label and the
    /// value to the slider. For example, 105 with a max of 100 becomes 100 and shows "100 / 100".
    /// Every call made at or below 0 calls ui.Check_Zero_Hp.
    /// </summary>
    public void UpdateHp()
    {

        if (playerHp > max_Player_Hp)
        {
            playerHp = max_Player_Hp;
        }

        else if (playerHp <= 0.0f)
        {
            playerHp = 0.0f;
            ui.Check_Zero_Hp();
        }

        sb.Remove(0, sb.Length);
        sb.Append(playerHp);
        sb.Append(" / ");
        sb.Append(max_Player_Hp);
        ui.hp.text = sb.ToString();

        ui.hpSlider.value = playerHp;
    }

    public void Achivement_Bird_Plus_Player()
    {
        stage_Quest_Achivement.Achievement_Bird_Plus();
    }

    public void Achivement_Poison_Plus_Player()
    {
        stage_Quest_Achivement.Achivement_Poison_Plus();
    }

    void Start()
    {
        controller = GetComponent<CharacterController>();
        // Restores timeScale to 1. The coroutines wait with WaitForSeconds, which is scaled by
        // timeScale and would never finish at 0.
        Time.timeScale = 1.0f;

        // For example, an inspector value of -5 becomes -3 and is then raised to 1.
        damage += 2;

        if (damage < 1)
        {
            damage = 1;
        }

        Setting_Floor_Update();
    }

    /// <summary>
    /// While quest_Check stays true, this pins x and z to the starting position and zeroes the
    /// inputs every frame. It also restarts LadderJumpCheck whenever the cooldown clears, so no
    /// jump can begin. The y position still follows gravity.
    /// </summary>
    System.Collections.IEnumerator Quest_Check_Co()
    {
        Vector3 current_Position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        while (quest_Check)
        {
            v = 0;
            h = 0;
            j = false;
            transform.position = new Vector3(current_Position.x, transform.position.y, current_Position.z);

            if (!ladderJumpCheck)
            {
                ladderJumpCheck = true;
                StartCoroutine("LadderJumpCheck");
            }

            yield return null;
        }
    }

    /// <summary>
    /// Rolls for super armor. On success it plays the particle and clears damgeCheck at once, which
    /// ends the knockback, but the caller still subtracts health. It tints the renderer red unless
    /// poison is active. After 0.1 s the knockback ends, and after another 1 s check clears and the
    /// white color returns, again only without poison.
    /// </summary>
    System.Collections.IEnumerator FadeWait()
    {
        random = UnityEngine.Random.Range(1, 101);

        if (random < super_Armor_Probability)
        {
            super_Armor_Particle.Play();
            damgeCheck = false;
        }

        if (!deathCam.poisonCheck)
        {
            rendererColor.material.color = damageColor;
        }

        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        damgeCheck = false;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1.0f);
        check = false;

        if (!deathCam.poisonCheck)
        {
            rendererColor.material.color = Color.white;
        }


    }

    System.Collections.IEnumerator LadderJumpCheck()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.4f);
        ladderJumpCheck = false;
    }

    System.Collections.IEnumerator LadderJumpCheck2()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        ladderJumpCheck = false;
    }

    System.Collections.IEnumerator RotateCheck()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(3.1f);
        rotateCheck = false;
    }

    /// <summary>
    /// Zooms the orthographic size out to 8.4 at 2 per second, then back to 6.4 at 1 per second.
    /// Starting from 6.4, this takes about 1 s out and 2 s back, which fits inside the 3.1 s
    /// rotateCheck window. Each loop ends by snapping to the exact value, which removes the last
    /// frame's overshoot.
    /// </summary>
    System.Collections.IEnumerator RotateCheck2()
    {
        while (deathCam.cam.orthographicSize < 8.4f)
        {
            deathCam.cam.orthographicSize = deathCam.cam.orthographicSize + 2.0f * Time.deltaTime;
            yield return null;
        }

        deathCam.cam.orthographicSize = 8.4f;

        while (deathCam.cam.orthographicSize > 6.4f)
        {
            deathCam.cam.orthographicSize = deathCam.cam.orthographicSize - 1.0f * Time.deltaTime;
            yield return null;
        }

        deathCam.cam.orthographicSize = 6.4f;

    }

    /// <summary>
    /// Adds 1 point every 0.1 s for 10 + bonus_hp steps. For example, bonus_hp 5 gives 15 points
    /// over 1.5 s. UpdateHp clamps each step at the max.
    /// </summary>
    System.Collections.IEnumerator PlusHp()
    {
        chageHpColor.SetImage2();

        for (int i = 0; i < (10 + bonus_hp); i++)
        {
            playerHp = playerHp + 1;
            UpdateHp();

            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        }

        chageHpColor.SetImage1();
    }

    /// <summary>
    /// Runs on every physics step while the colliders overlap. A hazard therefore hits again as
    /// soon as check clears, and ladder climbing needs continuous contact.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        if (!check)
        {
            if (other.CompareTag("Damge"))
            {
                if (damgeLeft)
                {
                    moveDamg = new Vector3(1, 1, 0);
                    damgeCheck = true;
                    StartCoroutine(FadeWait());
                }

                else if (!damgeLeft)
                {
                    moveDamg = new Vector3(-1, 1, 0);
                    damgeCheck = true;
                    StartCoroutine(FadeWait());
                }

                check = true;

                // This guard stops subtracting once health is gone. UpdateHp still clamps the
                // value and refreshes the UI.
                if (playerHp > 0.0f)
                {
                    playerHp = playerHp - damage;
                }

                UpdateHp();

                // StartCoroutine runs FadeWait up to its first yield immediately. If super armor
                // was rolled, damgeCheck is already false here and the player stays on the ladder.
                if (damgeCheck)
                {
                    ladderCheck = false;
                }
                gravity = 35.0f;
            }

            else if (other.CompareTag("Damge2"))
            {

                if (damgeLeft2)
                {
                    moveDamg = new Vector3(0, 1, 1);
                    damgeCheck = true;
                    StartCoroutine(FadeWait());
                }

                else
                {
                    moveDamg = new Vector3(0, 1, -1);
                    damgeCheck = true;
                    StartCoroutine(FadeWait());
                }

                ladderCheck = false;
                gravity = 35.0f;
                check = true;

                if (playerHp > 0.0f)
                {
                    playerHp = playerHp - damage;
                }

                UpdateHp();
            }
        }

        if (other.CompareTag("Down"))
        {
            DownCheck = true;
        }


        if (other.CompareTag("Ladder"))
        {
            // Jumping off a ladder needs the jump input, an active climb and no cooldown. It also
            // cancels any pending fall damage.
            if (j && ladderCheck && !ladderJumpCheck)
            {
                ladderJumpCheck = true;
                StartCoroutine(LadderJumpCheck());
                groundCheck = false;
                ladderCheck = false;
                verticalVelocity = jumpForce;
                gravity = 35.0f;

                if (setting.SfxSetting() == 0)
                {
                    jumpSound.Play();
                }
            }

            // The keyboard axis climbs on any positive value, while the joystick needs more than
            // 0.2. Climbing up stops at a LadderTop trigger or during the jump cooldown. Because
            // gravity was just set to 0, verticalVelocity becomes 0. The move is 4 units per
            // second, applied directly because Update skips its own Move while climbing.
            if (Input.GetAxis("Vertical") > 0 || joystick.Vertical > 0.2f)
            {
                if (!ladderTopCheck && !ladderJumpCheck)
                {
                    if (!ladderCheck)
                    {
                        ladderCheck = true;
                    }

                    h = 0;
                    gravity = 0;
                    verticalVelocity = -gravity * Time.deltaTime;
                    Vector3 moveDirection3 = new Vector3(0, 4.0f, 0);
                    controller.Move(moveDirection3 * Time.deltaTime);
                }
            }

            // Climbing down uses the same thresholds but is not blocked by ladderTopCheck.
            if (Input.GetAxis("Vertical") < 0 || joystick.Vertical < -0.2f)
            {
                if (!ladderJumpCheck)
                {
                    if (!ladderCheck)
                    {
                        ladderCheck = true;
                    }

                    h = 0;
                    gravity = 0;
                    verticalVelocity = -gravity * Time.deltaTime;
                    Vector3 moveDirection2 = new Vector3(0, -4.0f, 0);
                    controller.Move(moveDirection2 * Time.deltaTime);
                }
            }

            gravity = 0f;
        }

        if (other.CompareTag("LadderTop"))
        {
            ladderTopCheck = true;
        }


    }

    /// <summary>
    /// Leaving a ladder ends the climb and restores gravity.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Ladder"))
        {
            ladderCheck = false;
            gravity = 35.0f;
        }

        if (other.CompareTag("LadderTop"))
        {
            ladderTopCheck = false;
        }

        if (other.CompareTag("Down"))
        {
            DownCheck = false;
        }

    }

    /// <summary>
    /// A Cam1 trigger while delete is true clears poison and its tint, turns the camera tracker -90
    /// degrees about y, starts the 3.1 s rotation window and the zoom, retargets the camera height
    /// and heals through PlusHp.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Cam1") && delete)
        {
            deathCam.PoisonImage.SetActive(false);
            chageHpColor.SetImage1();
            rendererColor.material.color = Color.white;
            deathCam.poisonCheck = false;

            if (setting.SfxSetting() == 0)
            {
                audioSource.Play();
            }

            camraTracking.transform.Rotate(0, -90, 0);
            rotateCheck = true;
            StartCoroutine(RotateCheck());
            StartCoroutine(RotateCheck2());

            horizontalCamera = false;

            camraTracking.smoothTime = 1.0f;

            // There is no case 1 or any case above 7. Those values leave targetPosition unchanged.
            switch (delateNumber)
            {
                case 0:
                    camraTracking.targetPosition = new Vector3(0f, 14.17f, 0f);
                    break;

                case 2:
                    camraTracking.targetPosition = new Vector3(0f, 24.67f, 0f);
                    break;

                case 3:
                    camraTracking.targetPosition = new Vector3(0f, 33.6f, 0f);
                    break;

                case 4:
                    camraTracking.targetPosition = new Vector3(0f, 42.7f, 0f);
                    break;

                case 5:
                    camraTracking.targetPosition = new Vector3(0f, 53.2f, 0f);
                    break;

                case 6:
                    camraTracking.targetPosition = new Vector3(0f, 63.7f, 0f);
                    break;

                case 7:
                    camraTracking.targetPosition = new Vector3(0f, 72.7f, 0f);
                    break;


            }

            StartCoroutine(PlusHp());
        }

        if (other.CompareTag("LadderTop"))
        {
            ladderTopCheck = true;
        }

        if (!check)
        {
            // Knocks the player straight up with a small upward speed of 2 and takes damage + 28.
            // For example, a damage of 3 removes 31 points.
            if (other.CompareTag("TopToBottom"))
            {
                moveDamg = new Vector3(0, 1, 0);
                damgeCheck = true;
                StartCoroutine(FadeWait());
                ladderCheck = false;
                verticalVelocity = 2.0f;
                gravity = 35.0f;
                check = true;

                if (playerHp > 0.0f)
                {
                    playerHp = playerHp - (damage + 28);
                }

                UpdateHp();
            }
        }

    }

    void Update()
    {
        // Translate moves the transform directly in local space at 7 times moveDamg per second.
        // For example, (1, 1, 0) moves about 0.7 units right and up over the 0.1 s slide.
        if (damgeCheck)
        {
            transform.Translate(moveDamg * 7 * Time.deltaTime);

        }

        // From rest, gravity of 35 reaches -20 after about 0.57 s. After that the acceleration
        // drops to 2, which nearly caps the fall speed.
        if (verticalVelocity < -20.0f)
        {
            gravity = 2.0f;
        }

        else
        {
            gravity = 35.0f;
        }


        // A small downward speed keeps the controller pressed to the floor so that isGrounded
        // stays true on the next frame.
        if (controller.isGrounded && !DownCheck && !rotateCheck)
        {
            verticalVelocity = -gravity * Time.deltaTime;

            if (j && !ladderCheck && !ladderJumpCheck)
            {
                ladderJumpCheck = true;
                StartCoroutine(LadderJumpCheck2());
                verticalVelocity = jumpForce;

                if (setting.SfxSetting() == 0)
                {
                    jumpSound.Play();
                }
            }

        }


        else if (!DownCheck && !ladderCheck)
        {
            // Airborne and not climbing: apply gravity normally.
            verticalVelocity = verticalVelocity - gravity * Time.deltaTime;
        }

        if (DownCheck)
        {
            if (j && !ladderJumpCheck)
            {
                verticalVelocity = 11.0f;
                ladderJumpCheck = true;
                StartCoroutine(LadderJumpCheck());

                if (setting.SfxSetting() == 0)
                {
                    jumpSound.Play();
                }
            }

            else
            {
                verticalVelocity = verticalVelocity - gravity * Time.deltaTime;
            }
        }

        // Fall damage is damage + 20 on landing, so a damage of 3 costs 23. This path does not
        // check the hit cooldown.
        if (controller.isGrounded && groundCheck)
        {
            moveDamg = new Vector3(0, 1, 0);
            damgeCheck = true;
            StartCoroutine(FadeWait());
            check = true;
            playerHp = playerHp - (damage + 20);
            UpdateHp();
            groundCheck = false;
        }

        Vector3 directionControl = Vector3.zero;

        // Front moves along +x, Right along +z, Back along -x and Left along -z. Any other value
        // leaves horizontal motion at zero.
        switch (direction)
        {
            case RotateDir.Front:
                directionControl.x = h * playerSpeed;
                break;
            case RotateDir.Right:
                directionControl.z = h * playerSpeed;
                break;
            case RotateDir.Back:
                directionControl.x = h * -playerSpeed;
                break;
            case RotateDir.Left:
                directionControl.z = h * -playerSpeed;
                break;
        }

        directionControl.y = verticalVelocity;


        // During the rotation window, at zero health or after stage clear, input is ignored and
        // the player only sinks at 10 units per second.
        if (rotateCheck || playerHp <= 0.0f || stageClearCheck)
        {
            controller.Move(new Vector3(0, -10, 0) * Time.deltaTime);
        }

        else if (!ladderCheck)
        {
            // While climbing, Update does not move the controller. The ladder code in
            // OnTriggerStay moves the player instead.
            controller.Move(directionControl * Time.deltaTime);
        }

        // Setting particleCheck here stops the particle coroutines from restarting on every frame
        // of the rotation window.
        if (rotateCheck && !followPlayer.particleCheck)
        {
            followPlayer.particleCheck = true;
            followPlayer.StartCoroutine("ParticleStart");
            followPlayer.StartCoroutine("ParticleStart3");
        }
    }
}

/*
 * Brings the player back after death at the highest floor reached. GameSave clears the death popup
 * and poison state, restores camera, sound and animation, refills HP through PlusHp, then starts
 * Save_co2 and Save_co. Save_co2 sets a base myfloor_int from the stage number before its first
 * yield. Save_co, 0.05 seconds later, places the player, camera and light for myFloor, hides lower
 * stages, adds the floor offset and refreshes the floor display. Sound_On and Sound_On2 re-enable
 * audio sources after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Save : MonoBehaviour
{
    public Player player;
    public CamraTracking camraTracking;
    public RotateLight rotateLight;

    public GameObject stage1;
    public GameObject stage2;
    public GameObject stage3;
    public GameObject stage4;
    public GameObject stage5;
    public GameObject stage6;
    public GameObject stage7;
    public GameObject DeathPopup;
    public GameObject BackGround;
    public FollowCam followCam;
    public Camera cam;
    public GameObject chrReset;
    public AudioSource backGoundSound;
    public Animator animator;
    public DeathCam deathcam;
    public UI ui;
    public GameObject pause;

    public GameObject bag;
    public AudioSource rotateSound;

    public FollowPlayer followPlayer;

    public ChageHpColor chageHpColor;
    public PlayerControler playerControler;

    /// <summary>
    /// Adds one percent of max HP, rounded up, 101 times at 0.01-second steps, refreshing the HP
    /// display after each wait, then restores the HP image after half a second. Example: max 250
    /// gives plus = ceil(2.5) = 3, so the loop adds 303.
    /// </summary>
    IEnumerator PlusHp()
    {
        ObscuredInt plus = Mathf.CeilToInt(player.max_Player_Hp * 0.01f);
        chageHpColor.SetImage2();
        for (int i=0;i<101;i++)
        {
            player.playerHp += plus;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.01f);
            player.UpdateHp();

        }
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        chageHpColor.SetImage1();

    }
    IEnumerator Sound_On()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.15f);
        chageHpColor.SetImage1();

        // FindObjectsOfType returns components on active objects only, so sources on inactive
        // objects are not re-enabled.
        AudioSource[] musicSource = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        for (int i = 0; i < musicSource.Length; i++)
        {
            musicSource[i].enabled = true;
        }
        ui.BackGroundSoundPlay();
        player.audioSource.Play();
    }
    /// <summary>
    /// Does the same re-enabling as Sound_On, without the HP image or music restart, and plays the
    /// coin sound 0.1 seconds later.
    /// </summary>
    IEnumerator Sound_On2()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.15f);
        AudioSource[] musicSource = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        for (int i = 0; i < musicSource.Length; i++)
        {
            musicSource[i].enabled = true;
        }
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        ui.Coin_Sound();
    }



    public void GameSave()
    {
        followCam.enabled = true;
        DeathPopup.SetActive(false);
        BackGround.SetActive(false);
        cam.orthographicSize = 6.4f;
        animator.applyRootMotion = false;
        chrReset.transform.localPosition = Vector3.zero;
        backGoundSound.Play();
        deathcam.enabled = true;
        ui.fadeCheck = false;
        ui.saveCheck = true;

        pause.SetActive(true);
        bag.SetActive(true);
        rotateSound.Play();
        // Started by name on followPlayer, so the coroutine runs on that object, not on this one.
        followPlayer.StartCoroutine("ParticleStart2");
        StartCoroutine(PlusHp());


        player.groundCheck = false;
        player.rendererColor.material.color = Color.white;
        deathcam.PoisonImage.SetActive(false);
        deathcam.poisonCheck = false;
        playerControler.animator.SetTrigger("revival");



        // StartCoroutine runs Save_co2 up to its first yield at once, so the base myfloor_int is
        // written now; Save_co adds its floor offset only after its 0.05-second wait.
        StartCoroutine(Save_co2());
        StartCoroutine(Save_co());
        

    }

    /// <summary>
    /// Waits 0.05 seconds, then restores the scene for myFloor 2 to 8; any other value skips the
    /// switch and only logs and refreshes. Each case puts the player 0.2 above that floor's trigger
    /// snap point, e.g. y 8.391637 against 8.191637 on floor 2.
    /// </summary>
    IEnumerator Save_co()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.05f);
        switch (player.myFloor)
        {
            case 2:
                // 999 matches none of the values the triggers test on entry, so the player is not
                // snapped again until a trigger's exit writes a real delateNumber.
                player.delateNumber = 999;
                player.transform.position = new Vector3(10.65222f, 8.391637f, -10.47f);

                camraTracking.targetPosition = new Vector3(0, 14.17f, 0);
                camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 14.17f, camraTracking.transform.position.z);
                // Camera yaw follows the floor: -90, 180, 90 and 0 for floors 2 to 5, repeating
                // from floor 6, matching the triggers' Right, Back, Left, Front directions.
                camraTracking.transform.rotation = Quaternion.Euler(0, -90, -3.715f);

                player.delete = false;
                player.horizontalCamera = false;
                // RotateLight's yaw is rotateAmount - 38.4, so 321.6 matches rotateAmount 0 and
                // 141.6 matches 180; later cases set both so a new turn starts from this angle.
                rotateLight.transform.rotation = Quaternion.Euler(39.56f, 321.6f, 0);
                stage1.SetActive(false);

                // Each floor adds floor minus one to the Save_co2 base: floor 2 adds 1, floor 8
                // adds 7. Example: what_Stage 3 gives 13, and floor 4 makes it 16.
                player.myfloor_int++;

                break;



            case 3:
                player.delateNumber = 999;
                player.transform.position = new Vector3(10.47f, 18.16164f, 10.64559f);
                camraTracking.targetPosition = new Vector3(0, 24.67f, 0);

                camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 24.67f, camraTracking.transform.position.z);
                camraTracking.transform.rotation = Quaternion.Euler(-3.715f, -180, 0);

                player.delete = false;
                player.horizontalCamera = false;
                rotateLight.transform.rotation = Quaternion.Euler(39.56f, 141.6f, 0);
                rotateLight.rotateAmount = 180;

                stage1.SetActive(false);
                stage2.SetActive(false);

		player.myfloor_int+=2;


                break;



            case 4:
                player.delateNumber = 999;
                player.transform.position = new Vector3(-10.56f, 27.931f, 10.49f);
                camraTracking.targetPosition = new Vector3(0, 33.6f, 0);

                camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 33.6f, camraTracking.transform.position.z);
                camraTracking.transform.rotation = Quaternion.Euler(0, 90, 3.715f);

                player.delete = false;
                player.horizontalCamera = false;
                rotateLight.transform.rotation = Quaternion.Euler(39.56f, 141.6f, 0);

                rotateLight.rotateAmount = 180;

                stage1.SetActive(false);
                stage2.SetActive(false);
                stage3.SetActive(false);

		player.myfloor_int+=3;

                break;



            case 5:

                player.delateNumber = 999;
                player.transform.position = new Vector3(-10.47f, 37.701f, -10.62f);

                camraTracking.targetPosition = new Vector3(0, 42.7f, 0);


                camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 42.7f, camraTracking.transform.position.z);
                camraTracking.transform.rotation = Quaternion.Euler(3.715f, 0, 0);

                player.delete = false;
                player.horizontalCamera = false;
                rotateLight.transform.rotation = Quaternion.Euler(39.56f, 321.6f, 0);
                rotateLight.rotateAmount = 0;

                stage1.SetActive(false);
                stage2.SetActive(false);
                stage3.SetActive(false);
                stage4.SetActive(false);

		player.myfloor_int+=4;

                break;



            case 6:

                player.delateNumber = 999;
                player.transform.position = new Vector3(10.601f, 47.47f, -10.43f);

                camraTracking.targetPosition = new Vector3(0, 53.2f, 0);


                camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 53.2f, camraTracking.transform.position.z);
                camraTracking.transform.rotation = Quaternion.Euler(0, -90, -3.715f);

                player.delete = false;
                player.horizontalCamera = false;
                rotateLight.transform.rotation = Quaternion.Euler(39.56f, 321.6f, 0);

                rotateLight.rotateAmount = 0;

                stage1.SetActive(false);
                stage2.SetActive(false);
                stage3.SetActive(false);
                stage4.SetActive(false);
                stage5.SetActive(false);


		player.myfloor_int+=5;

                break;



            case 7:
                player.delateNumber = 999;
                player.transform.position = new Vector3(10.47f, 57.241f, 10.733f);

                camraTracking.targetPosition = new Vector3(0, 63.7f, 0);


                camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 63.7f, camraTracking.transform.position.z);
                camraTracking.transform.rotation = Quaternion.Euler(-3.715f, 180, 0);

		rotateLight.rotateAmount = 180;

                player.delete = false;
                player.horizontalCamera = false;
                rotateLight.transform.rotation = Quaternion.Euler(39.56f, 141.6f, 0);

                stage1.SetActive(false);
                stage2.SetActive(false);
                stage3.SetActive(false);
                stage4.SetActive(false);
                stage5.SetActive(false);
                stage6.SetActive(false);


		player.myfloor_int+=6;

                break;



            case 8:
                player.delateNumber = 999;
                player.transform.position = new Vector3(-10.65951f, 67.01163f, 10.39129f);

                camraTracking.targetPosition = new Vector3(0, 72.7f, 0);



                camraTracking.transform.position = new Vector3(camraTracking.transform.position.x, 72.7f, camraTracking.transform.position.z);
                camraTracking.transform.rotation = Quaternion.Euler(0, 90, 3.715f);

		rotateLight.rotateAmount = 180;
                player.delete = false;
                player.horizontalCamera = false;
                rotateLight.transform.rotation = Quaternion.Euler(39.56f, 141.6f, 0);

                stage1.SetActive(false);
                stage2.SetActive(false);
                stage3.SetActive(false);
                stage4.SetActive(false);
                stage5.SetActive(false);
                stage6.SetActive(false);
                stage7.SetActive(false);


		player.myfloor_int+=7;

                break;



        }
            // Runs for every myFloor after the switch, so the display shows the offset just added.
            ui.item.Save_Server_Log();
            player.Setting_Floor_Update();
    }

 
	
    /// <summary>
    /// Maps what_Stage 1 to base 1 and stages 2 to 12 to 5 plus 8 per stage, up to 85; any other
    /// stage leaves myfloor_int unchanged. Example: stage 5 gives 5 + 8 × 3 = 29.
    /// </summary>
    IEnumerator Save_co2()
    {
        switch (player.ui.item.what_Stage)
        {
            case 1:
                player.myfloor_int = 1;
                break;
            case 2:
                player.myfloor_int = 5;
                break;
            case 3:
                player.myfloor_int = 13;
                break;
            case 4:
                player.myfloor_int = 21;
                break;
            case 5:
                player.myfloor_int = 29;
                break;
            case 6:
                player.myfloor_int = 37;
                break;
            case 7:
                player.myfloor_int = 45;
                break;
            case 8:
                player.myfloor_int = 53;
                break;
            case 9:
                player.myfloor_int = 61;
                break;
            case 10:
                player.myfloor_int = 69;
                break;
            case 11:
                player.myfloor_int = 77;
                break;
            case 12:
                player.myfloor_int = 85;
                break;
        }

        // Every assignment comes before this yield, so it takes effect inside the StartCoroutine
        // call.
        yield return null;
    }

}

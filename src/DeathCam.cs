/*
 * Handles poison damage and the death camera. PoisonZoom starts Poison, which tints the player
 * green, shows the poison image and applies two damage ticks 1.5 s apart, then clears the effect
 * after 1 s more. poisonCheck marks a running sequence, and the poison triggers start no new one
 * while it is true. Update frames the player at close zoom once hp reaches 0 and disables
 * FollowCam. DisAbleScript sets failCheck and disables this component once the player falls below
 * y = -30.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 

public class DeathCam :  MonoBehaviour
{

    [HideInInspector]
    public ObscuredBool poisonCheck;
    [HideInInspector]
    public ObscuredBool failCheck;

    public Player player;
    public Camera cam;

    public ChageHpColor chageHpColor;

    public GameObject PoisonImage;

    /// <summary>
    /// Polls once per frame until failCheck becomes true.
    /// </summary>
    IEnumerator DisAbleScript()
    {
        while (failCheck==false)
        {
            if (player.transform.position.y <-30f) 
            {

                failCheck = true;
                this.enabled = false;
            }
            yield return null;
        }

               
        }

    IEnumerator Poison()
    {
        player.Achivement_Poison_Plus_Player();
        poisonCheck = true;
        PoisonImage.SetActive(true);
        chageHpColor.SetImage3();
        player.rendererColor.material.color = new Color(100/255f, 255/255f, 100/255f, 1);
        for(int i=0; i<2; i++)
        {
           
            // Each tick rechecks poisonCheck, so clearing it from outside ends the remaining ticks
            // and skips the cleanup below.
            if (poisonCheck==true)
            {

                yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1.5f);
                player.damgeCheck = true;

                if (player.ladderCheck == false)
                {
                    // Knockback is upward unless the player is on a ladder, where it is zero.
                    player.moveDamg = new Vector3(0, 1f, 0);
                }
                else
                {
                    player.moveDamg = new Vector3(0, 0, 0);

                }
                player.StartCoroutine("FadeWait");
                player.check = true;

                if (player.playerHp > 0)
                {
                   
                    // Damage is 30% of player.damage rounded up; for example, damage 7 gives
                    // ceil(2.1) = 3. It applies only while hp is above 0, so the last tick can
                    // take hp below 0.
                    player.playerHp -= Mathf.CeilToInt((int)player.damage * 0.3f);
                }

                player.UpdateHp();
            }

        }
        if (poisonCheck == true)
        {

            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1f);

            PoisonImage.SetActive(false);
            chageHpColor.SetImage1();
            player.rendererColor.material.color = Color.white;
            poisonCheck = false;
        }

    }

   
    void Update()
    {
        if (player.playerHp <= 0)
        {

            // Once the player has fallen below y = -100, the camera is left where it is.
            if (player.transform.position.y > -100f)
            {


                GetComponent<FollowCam>().enabled = false;

                // Side facings follow the player's x and keep the camera's z. Other facings keep x
                // and follow z. Both place the camera 0.5 above the player at orthographic size
                // 2.86.
                if (player.direction == Player.Direciton.left || player.direction == Player.Direciton.right)
                {
                    transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 0.5f, transform.position.z);
                    cam.orthographicSize = 2.86f;
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, player.transform.position.y + 0.5f, player.transform.position.z);
                    cam.orthographicSize = 2.86f;

                }
            }

        }

    }

    public void PoisonZoom()
    {
        StartCoroutine(Poison());
    }
}

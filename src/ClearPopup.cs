/*
 * Plays the stage-clear popup. On enable it shrinks two panels to zero, then three coroutines
 * scale them up and fade an image in. It also plays the clear sound when SfxSetting returns 0,
 * stops the background music and sets setting.clearCheck. MoveMain and MoveStage5 fade image2 in
 * over a fixed number of steps and then ask gameManager to change scene; MoveMain first calls
 * item.Stage_End_Update.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClearPopup : MonoBehaviour
{
    public ObscuredFloat zoom;
    public RectTransform rectTransform;

    public RectTransform rectTransform2;

    public GameManager gameManager;

    public AudioSource claearSound;
    public AudioSource backGoundSound;
    public Image image;
    public Image image2;
    public Setting setting;
    public Item item;

    public ObscuredFloat zoom2 = 1.35f;

    IEnumerator FadeIn()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.75f);
        // After 0.75 s, zoom grows 2.8 per second until it passes 1.4. Starting from zero, that
        // takes about 0.5 s.
        while (zoom<1.4)
        {
            zoom += 2.8f*Time.deltaTime;
            rectTransform.localScale = new Vector3(zoom, zoom, zoom);
            yield return null;
        }
    }
    IEnumerator FadeInLigit()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1.5f);
        
        // zoom2 starts at 1.35, so after 1.5 s this panel jumps from zero scale to 1.35 and grows
        // to 1.64 in about 0.12 s.
        while (zoom2 < 1.64)
        { 
            zoom2 += 2.5f * Time.deltaTime;
            rectTransform2.localScale = new Vector3(zoom2, zoom2, zoom2);
            yield return null;
        }
    }

    IEnumerator FadeIn2()
    {
        Color startColor = image.color;


        // Fifteen steps of 0.01 add 0.15 to the image's current alpha over about 0.6 s.
        for (int i = 0; i < 15; i++)
        {
            startColor.a +=0.01f;

            image.color = startColor;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.04f);
           
        }

       
    }

    IEnumerator MoveMainCoroutine()
    {
        // Only the color channels of image are reused; alpha restarts at 0. Thirty-five steps of
        // 0.03 reach 1.05 in about 0.7 s, before the scene change.
        Color startColor = image.color;
        startColor.a = 0;
        image2.gameObject.SetActive(true);
        for (int i = 0; i < 35; i++)
        {
            startColor.a += 0.03f;
            image2.color = startColor;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.02f);

        }

       

                // The stage-end update runs before the main-scene load is requested.
                item.Stage_End_Update();
        gameManager.MoveLoadingMainScene();
    }

       IEnumerator MoveStage5Coroutine()
    {
        Color startColor = image.color;
        startColor.a = 0;
        image2.gameObject.SetActive(true);
        // Eighty steps of 0.015 reach alpha 1.2 over about 1.6 s, a slower fade than MoveMain.
        for (int i = 0; i < 80; i++)
        {
            startColor.a += 0.015f;
            image2.color = startColor;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.02f);

        }

        gameManager.MoveStage5Scene();
    }
    public void MoveMain()
    {
        StartCoroutine(MoveMainCoroutine());
    }
    public void MoveStage5()
    {
        StartCoroutine(MoveStage5Coroutine());
    }
    void OnEnable()
    {
        rectTransform.localScale = new Vector3(0f, 0f, 0f);
        rectTransform2.localScale = new Vector3(0f, 0f, 0f);

        StartCoroutine("FadeIn");
        StartCoroutine("FadeIn2");
        StartCoroutine("FadeInLigit");
        // The sound plays only when SfxSetting returns 0.
        if( setting.SfxSetting()==0)
        {
            claearSound.Play();
        }

        backGoundSound.Stop();
        setting.clearCheck = true;
    }
}

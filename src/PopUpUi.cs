/*
 * Runs a revive popup. On enable it scales a panel up from zero and counts a number down from 10,
 * one step per second, and the number is copied to a slider and a text every frame. TakedClick
 * lets taps shorten the wait. When the count reaches zero, or when Skip or Item_Again is called,
 * an overlay image fades to opaque. After that, gameManager either loads the main scene or
 * item.Again runs. The private fields number, zoom and check are never reset, so a second enable
 * continues from their old values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class PopUpUi : MonoBehaviour
{
    private ObscuredFloat zoom;
    public RectTransform rectTransform;
    public Slider slider;
    private ObscuredInt number = 10;
    public Text text;
    public Image image;
    public GameManager gameManager;
    private ObscuredBool check;
    public Text There_is_still_chance;
    public Text you_can_revive;
    public GameObject ad;
    public GameObject ad_2;
    
    public Item item;

    IEnumerator FadeIn()
    {
        item.Floor_Bonus();
        // zoom grows by 2.8 per second, so from 0 it passes 1.01 after about 0.36 s and the scale
        // then settles at 1.05. On a later enable zoom is already past 1.01, so the scale jumps
        // straight to 1.05.
        while (zoom < 1.01f)
        {
            zoom += 2.8f * Time.deltaTime;
            rectTransform.localScale= new Vector3(zoom, zoom, zoom);
            yield return null;
        }
        rectTransform.localScale=new Vector3(1.05f,1.05f,1.05f);
    }

    IEnumerator CountDown()
    {
        // Thirteen passes cover the ten one-second waits from 10. Once number is 0 the waits stop,
        // and check keeps the zero-time fade from being started twice.
        for (int i = 0; i < 13; i++)
        {
            if (number > 0)
            {
                yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1);
                number--;
            }

            if (number <= 0 && !check)
            {
                image.gameObject.SetActive(true);
                StartCoroutine(FadeIn2(false));
                check = true;
            }
        }
    }

    public void Skip()
    {
        image.gameObject.SetActive(true);
        StartCoroutine(FadeIn2(false));
        check = true;
    }

    public void Item_Again()
    {
        image.gameObject.SetActive(true);
        StartCoroutine(FadeIn2(true));
        check = true;
    }

    IEnumerator FadeIn2(bool check2)
    {
        item.Floor_Bonus_2();
        Color startColor = image.color;
        // Alpha rises by 0.5 per second, so from 0 the fade takes about 2 s before the scene load
        // or Again branch runs.
        while (startColor.a < 1f)
        {
            startColor.a += 0.5f * Time.deltaTime;
            image.color = startColor;
            yield return null;
        }
        if (!check2)
        {
            gameManager.MoveLoadingMainScene();
        }
        else
        {
            item.Again();
        }
       
    }

    void OnEnable()
    {
        StartCoroutine(FadeIn());
        StartCoroutine(CountDown());

        for (int a = 0; a < item.item_Json["rows"].Count; a++)
        {
            if (item.item_Json["rows"][a].Keys.Contains("Remove_Ad"))
            {
                ad.SetActive(false);
                ad_2.SetActive(true);
            }
        }
    }

    public void TakedClick()
    {
        // Taps stop at 1, which leaves the last step to CountDown so that the zero-time fade is
        // started there.
        if (number > 1)
        {
            number--;
        }
    }

    void Start()
    {
        rectTransform.localScale = new Vector3(0f, 0f, 0f);
        // Both labels are read from gameManager.menu rows 123 and 124 in the column named by
        // gameManager.nation.
        There_is_still_chance.text = gameManager.menu[123][gameManager.nation].ToString();
        you_can_revive.text = gameManager.menu[124][gameManager.nation].ToString();
        if (gameManager.nation == "en")
        {
            you_can_revive.fontStyle = There_is_still_chance.fontStyle = FontStyle.Normal;
        }
    }

    void Update()
    {
        slider.value = number;
        text.text = number.ToString();
    }
}

/*
 * Bounces a UI arrow up and down and fades it in, along with an optional text, when enabled.
 * OnEnable picks the start height a and the bounds av and av2 from the inspector flags. Update
 * then moves a at 60 units per second times speed, flips direction b when a passes a bound, and
 * writes a into the arrow's anchored y.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Chat : MonoBehaviour
{
    public ObscuredFloat a;
    ObscuredFloat b;

    public ObscuredFloat speed = 1f;

    public ObscuredFloat av;
    public ObscuredFloat av2;
    public RectTransform arrowRectTransform;
    public Image arrowImage;

    public Text clickText;

    public bool cheak;
    public bool cheak2;
    public bool check3;
    public bool check4;
   
    void OnEnable()
    {

        if(cheak2==false)
        {
            if (cheak == true)
            {
                a = -470f;
            }
            if (check4 == true)
            {
                a = -117f;
            }
            // Bounds sit 7 and 35 below the start. For example, a = -470 gives av = -477 and av2 =
            // -505, so Update first sets b = -1 and moves down.
            av = a - 7;
            av2 = a - 35;
        }
        else
        {
            av = -48.09f;
            av2 = -76.09f;
        }

        StartCoroutine(Fade());

       // check3 overrides the values set above. Reset_co later moves a to -708.877, which lies
       // inside the range -709.2 to -708.4.
       if (check3 == true)
        {
            a = 0;
            av2 = -709.2f;
            av = -708.4f;
            StartCoroutine(Reset_co());
        }

    }

    IEnumerator Reset_co()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        a = -708.877f;
    }

    IEnumerator Fade()
    {
        Color startColor = arrowImage.color;
        startColor.a = 0f;
        arrowImage.color = startColor;

        // Alpha rises 0.7 per second until it reaches 3, which takes about 4.3 seconds.
        while (startColor.a < 3f)
        {
            startColor.a += 0.7f * Time.deltaTime;
            arrowImage.color = startColor;

            if (clickText != null)
            {
                clickText.color = startColor;
            }
            yield return null;
        }

    }

    // Update is called once per frame
    void Update()
    {

        // b is 0 until a first lies above av or below av2, so a start between the bounds leaves
        // the arrow still.
        if (a > av)
        {
            b = -1;
                    }
        if (a < av2)
        {
            b = 1;
                    }
        a += 60 * b * speed * Time.deltaTime;
         


       
        arrowRectTransform.anchoredPosition = new Vector2(arrowRectTransform.anchoredPosition.x, a);
    }
}

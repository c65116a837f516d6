/*
 * Shares a screenshot through EasyMobile's Sharing with a fixed file name and message. It can also
 * flash a text object for a moment.
 */
using UnityEngine;
using System.Collections;


namespace EasyMobile.Demo
{
    public class SharingDemo : MonoBehaviour
    {
        string OneStepScreenshotName = "OnTheTop_Screenshot";
        string sampleMessage = "OntheTop";
        public GameObject onthetoptext;
        public void OneStepSharing()
        {
            StartCoroutine(CROneStepSharing());
        }

        IEnumerator CROneStepSharing()
        {
            // Waiting for the end of the frame lets rendering finish before the screenshot is
            // taken.
            yield return new WaitForEndOfFrame();

            Sharing.ShareScreenshot(OneStepScreenshotName, sampleMessage, string.Empty);
        }

        public void TextOn()
        {
            // The coroutine is started by its string name, so renaming TextOnOff breaks this call
            // at runtime. The text stays visible for about 0.05 s.
            StartCoroutine("TextOnOff");
        }


        IEnumerator TextOnOff()
        {

            onthetoptext.SetActive(true);
            yield return new WaitForSeconds(0.05f);
            onthetoptext.SetActive(false);

        }

    }
}

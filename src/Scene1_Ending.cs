using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Directs the stage-12 ending's scenes between TypeEffect's lines: the skeleton king's memory of
/// the knights sent into the tower, the light that ends the curse, the king fading away and the
/// princess waking. Where TypeEffect hid the chat box before a scene, the scene opens the box again
/// through Quest_Stage (Chat_Start2 when the skeleton king speaks next, Chat_Start3 otherwise),
/// which goes on with NextText.
/// </summary>
public class Scene1_Ending : MonoBehaviour
{
    public AudioSource background_music;
    public AudioClip ending_music_2;
    public GameObject clearbox;

    public Quest_Stage quest_Stage;
    // The skeleton king at the top of the tower, and the princess asleep (lying) beside him.
    public GameObject skeleton_King, princess;
    // The memory shown over the scene, and the curse's light over the whole screen.
    public Image memory, curse_Light;

    IEnumerator Fade(Image image, float alpha, float seconds)
    {
        image.gameObject.SetActive(true);
        Color color = image.color;
        float from = color.a;
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            color.a = from + (alpha - from) * t / seconds;
            image.color = color;
            yield return null;
        }
        color.a = alpha;
        image.color = color;
    }

    // Step 80, "the king ordered my knights and me to conquer this tower": the memory fades in.
    IEnumerator Scene1_2co()
    {
        yield return Fade(memory, 1f, 1f);
    }

    // Step 82, "...the curse turned us into skeletons": the memory fades away.
    IEnumerator Scene1_3co()
    {
        StopCoroutine("Scene1_2co");
        yield return Fade(memory, 0f, 1.5f);
        memory.gameObject.SetActive(false);
    }

    // Step 88, "then it is time to end this curse": the curse's light begins to glow.
    IEnumerator Scene2co()
    {
        yield return Fade(curse_Light, 0.5f, 1f);
    }

    // Step 90 (chat hidden): the light fills the top of the tower and settles; the skeleton king
    // speaks again.
    IEnumerator Scene3co()
    {
        StopCoroutine("Scene2co");
        yield return Fade(curse_Light, 1f, 1f);
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        yield return Fade(curse_Light, 0.3f, 1f);
        quest_Stage.Chat_Start2();
    }

    // Step 93 (chat hidden): the skeleton king fades away in the light, and the light goes out.
    IEnumerator Scene4()
    {
        yield return Fade(curse_Light, 1f, 1f);
        skeleton_King.SetActive(false);
        yield return Fade(curse_Light, 0f, 1.5f);
        curse_Light.gameObject.SetActive(false);
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        quest_Stage.Chat_Start3();
    }

    // Step 95 (chat hidden): the princess wakes and gets up; the speaker's label now names her.
    IEnumerator Scene5co()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1f);
        for (float t = 0; t < 1f; t += Time.deltaTime)
        {
            princess.transform.Rotate(0, 0, -90f * Time.deltaTime);
            yield return null;
        }
        princess.transform.rotation = Quaternion.identity;
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        quest_Stage.typeEffect.skeleton_king.text = GameManager.gameManager.menu[32][GameManager.gameManager.nation].ToString();
        quest_Stage.Chat_Start3();
    }
}

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Directs the opening story's scenes between TypeEffect's lines: the night on the castle wall, the
/// scream, the skeletons carrying the princess off to the tower, the knights' walk after them and
/// the hero going into the tower. Where TypeEffect hid the chat box before a scene, the scene shows
/// the box again and goes on with NextText.
/// </summary>
public class Scene2 : MonoBehaviour
{
    public TypeEffect typeEffect;
    public GameObject chat;
    public Camera cam1, cam2;
    // The hero (the object with PlayerColoiderCheck, cam2 follows it as a child) and the sentry.
    public Transform knight, sentry;
    // The princess is a child of the skeletons, so she is carried along and vanishes with them.
    public GameObject skeletons, princess;
    public GameObject rightLeftAroow;
    public Image image;

    Quaternion camRotation;
    bool move;

    /// <summary>
    /// Ends the walk; PlayerColoiderCheck calls it when the hero reaches the tower's trigger.
    /// </summary>
    public void StopMove()
    {
        move = false;
    }

    void ShowChat()
    {
        chat.SetActive(true);
        typeEffect.NextText();
    }

    IEnumerator Turn(Transform target, float x, float y, float seconds)
    {
        // Turns the target by (x, y) degrees in all over the given seconds.
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            target.Rotate(x / seconds * Time.deltaTime, y / seconds * Time.deltaTime, 0);
            yield return null;
        }
    }

    // Step 2: the camera turns from the knights to the tower in the distance and stays on it.
    IEnumerator Scene2Co3()
    {
        camRotation = cam1.transform.rotation;
        yield return Turn(cam1.transform, 0, 40, 1.5f);
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        ShowChat();
    }

    // Step 4: the camera looks up the tower to its top, then cuts back to the knights.
    IEnumerator Scene2Co4()
    {
        yield return Turn(cam1.transform, -20, 0, 1.5f);
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        cam1.transform.rotation = camRotation;
        ShowChat();
    }

    // Step 6, with the scream: the camera shakes.
    IEnumerator Scene2Co5()
    {
        for (int i = 0; i < 6; i++)
        {
            cam1.transform.Translate(new Vector3(i % 2 == 0 ? 0.1f : -0.1f, 0, 0));
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.05f);
        }
    }

    // Step 6: the skeletons come out of the castle gate and head for the tower until they vanish.
    IEnumerator Scene2Co5_2()
    {
        skeletons.SetActive(true);
        while (skeletons.activeSelf)
        {
            skeletons.transform.Translate(new Vector3(0, 0, 3f) * Time.deltaTime);
            yield return null;
        }
    }

    // Step 7: the princess is seen in the skeletons' hands.
    IEnumerator Scene2Co6()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        princess.SetActive(true);
    }

    // Step 8: the skeletons vanish toward the tower and the knights speak (steps 9 and 10); when
    // step 11 hides the chat, the knights walk after them until StopMove, then talk at the tower
    // (step 12).
    IEnumerator Scene2Co7()
    {
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1.5f);
        skeletons.SetActive(false);
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.5f);
        ShowChat();
        while (chat.activeSelf)
            yield return null;

        cam1.gameObject.SetActive(false);
        cam2.gameObject.SetActive(true);
        rightLeftAroow.SetActive(true);
        // A tap on the screen does nothing during the walk; PlayerColoiderCheck turns it back on.
        image.raycastTarget = false;
        move = true;
        while (move)
        {
            knight.Translate(new Vector3(0, 0, 4f) * Time.deltaTime);
            sentry.Translate(new Vector3(0, 0, 4f) * Time.deltaTime);
            yield return null;
        }
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1f);
        ShowChat();
    }

    // Step 17: the hero goes in at the tower's door and the prologue ends in the lobby.
    IEnumerator Scene2Co9()
    {
        for (float t = 0; t < 2f; t += Time.deltaTime)
        {
            knight.Translate(new Vector3(0, 0, 2f) * Time.deltaTime);
            yield return null;
        }
        knight.gameObject.SetActive(false);
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1f);
        GameManager.gameManager.MoveLoadingMainScene();
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// Directs the stage-12 ending's scenes between TypeEffect's lines.
/// </summary>
public class Scene1_Ending : MonoBehaviour
{
    public AudioSource background_music;
    public AudioClip ending_music_2;
    public GameObject clearbox;

    IEnumerator Scene1_2co() { yield break; }
    IEnumerator Scene1_3co() { yield break; }
    IEnumerator Scene2co() { yield break; }
    IEnumerator Scene3co() { yield break; }
    IEnumerator Scene4() { yield break; }
    IEnumerator Scene5co() { yield break; }
}

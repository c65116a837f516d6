using System.Collections;
using UnityEngine;

/// <summary>
/// Directs the opening story's scenes between TypeEffect's lines.
/// </summary>
public class Scene2 : MonoBehaviour
{
    public void StopMove()
    {
    }

    IEnumerator Scene2Co3() { yield break; }
    IEnumerator Scene2Co4() { yield break; }
    IEnumerator Scene2Co5() { yield break; }
    IEnumerator Scene2Co5_2() { yield break; }
    IEnumerator Scene2Co6() { yield break; }
    IEnumerator Scene2Co7() { yield break; }
    IEnumerator Scene2Co9() { yield break; }
}

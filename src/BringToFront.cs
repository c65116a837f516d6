/*
 * On each enable, moves the object last among its siblings, drawing it above them.
 */
using UnityEngine;

public class BringToFront : MonoBehaviour
{
    private void OnEnable()
    {
        transform.SetAsLastSibling();
    }
}

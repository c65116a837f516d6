/*
 * Lets a UI element be dragged vertically to the pointer's y. Each frame its local y is clamped
 * between -294 and -120, and it snaps back to its starting local position when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class Drag : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public void OnDrag(PointerEventData eventData)
    {
        // Only y follows the pointer; x and z keep their current values.
        transform.position = new Vector3(transform.position.x, Input.mousePosition.y, transform.position.z);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        transform.localPosition = origin;
    }
    Vector3 origin;
    // Start is called before the first frame update
    void Start()
    {
        origin = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // This holds local y within -294 to -120; for example, a position at -50 is reset to -120.
        if (transform.localPosition.y > -120)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -120, transform.localPosition.z);
        }
        else if (transform.localPosition.y < -294)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -294, transform.localPosition.z);
        }

       
    }
}

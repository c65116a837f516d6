/*
 * Tracks touch state for an on-screen button: pressed follows the pointer, while check is set on
 * press and stays set after release until JoyController clears it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;

public class JoyButton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    public ObscuredBool pressed;
    public ObscuredBool check;

    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = true;
        check = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressed = false;
    }
}

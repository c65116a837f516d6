// Stand-in for the on-screen joystick package (Joystick, FloatingJoystick) with the game's own
// FloatingJoystick.Teest; the host moves the stick.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal { get; private set; }
    public float Vertical { get; private set; }

    /// <summary>Host side: where the player holds the stick, each axis from -1 to 1.</summary>
    public void Hold(float horizontal, float vertical)
    {
        Horizontal = Mathf.Clamp(horizontal, -1, 1);
        Vertical = Mathf.Clamp(vertical, -1, 1);
    }
}

public class FloatingJoystick : Joystick
{
    public void Teest() { }
}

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
    /// <summary>The game's own addition, called when the controls are laid out (at Start and after
    /// they swap sides): the stick lets go, as on a finger's release, so it rests where the
    /// layout puts it.</summary>
    public void Teest() { Hold(0, 0); }
}

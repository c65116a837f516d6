/*
 * Turns the on-screen joystick, the jump button and keyboard axes into discrete input on Player
 * each frame, and swaps the control layout between two sides. Start caches the editor positions of
 * the joystick, the button and the optional background, then reapplies the mirrored layout if the
 * saved JoyStick preference is -1. Change_Left_Right switches between those cached positions and
 * fixed mirrored ones and saves the choice. Update maps the combined axis values to -1, 0 or 1 and
 * holds player.j true from a press until its release.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class JoyController : MonoBehaviour
{
    public Joystick joystick;
    public JoyButton joyButton;
    public Player player;
    public ObscuredBool jump;
    public RectTransform joystick_background;
    /// <summary>
    /// True means the mirrored layout is active, which matches a stored JoyStick value of -1.
    /// </summary>
    public bool check;


    private RectTransform joystick_rect;
    private RectTransform joyButton_rect;

    /// <summary>
    /// Captured in Start before any layout change; Change_Left_Right restores them to undo the
    /// mirrored layout.
    /// </summary>
    private Vector2 joystick_rect_Vector2;
    private Vector2 joyButton_rect_Vector2;
    private Vector2 joystick_background_Vector2;
    public Image Change_Left_Right_Image;

    public FloatingJoystick floatingJoystick;

    Touch tempTouchs;
    Touch tempTouchs2;
    Vector3 touchedPos;

    public void Change_Left_Right()
    {
        // Each call flips the layout and writes the result to PlayerPrefs, so the next Start
        // restores the same side.
        if (!check)
        {
            
            joystick_rect.anchoredPosition = new Vector2(960, -5);
            joyButton_rect.anchoredPosition = new Vector2(-496, 539.2323f);
            if (joystick_background != null) joystick_background.anchoredPosition = new Vector2(615, 173);
            Change_Left_Right_Image.transform.localScale = new Vector2(-1, 1);
            check = true;
            PlayerPrefs.SetInt("JoyStick", -1);
        }
        else
        {
            joystick_rect.anchoredPosition = joystick_rect_Vector2;
            joyButton_rect.anchoredPosition = joyButton_rect_Vector2;
            if (joystick_background != null) joystick_background.anchoredPosition = joystick_background_Vector2;
            Change_Left_Right_Image.transform.localScale = new Vector2(1, 1);
            check = false;
            PlayerPrefs.SetInt("JoyStick", 0);
        }
        floatingJoystick.Teest();
    }

    void Start()
    {
        joystick_rect = joystick.GetComponent<RectTransform>();
        joyButton_rect = joyButton.GetComponent<RectTransform>();

        joystick_rect_Vector2 = joystick_rect.anchoredPosition;
        joyButton_rect_Vector2 = joyButton_rect.anchoredPosition;

        // joystick_background is optional, and every use of it is guarded, so a scene without it
        // still works.
        if(joystick_background != null)
        {
            joystick_background_Vector2 = joystick_background.anchoredPosition;
        }
        else
        {
            Debug.Log("비어있음!!!!!");
        }

        

        // GetInt returns 0 for a key that was never saved, so a first run keeps the editor layout.
        if (PlayerPrefs.GetInt("JoyStick") == -1)
        {
            joystick_rect.anchoredPosition = new Vector2(960, -5);
            joyButton_rect.anchoredPosition = new Vector2(-496, 539.2323f);
            // Skipped, like the capture above, when joystick_background is not assigned.
            if (joystick_background != null) joystick_background.anchoredPosition = new Vector2(615, 173);
            Change_Left_Right_Image.transform.localScale = new Vector2(-1, 1);
            check = true;
        }
        floatingJoystick.Teest();
        
    }

    void Update()
    {
        #region Move

        // The stick is scaled by 2.2 and the keyboard axis by 4 before the 0.4 dead zone; a stick
        // value of 0.2 gives 0.44 and sets h to 1, while 0.15 gives 0.33 and sets 0.
        if (joystick.Horizontal * 2.2f + Input.GetAxis("Horizontal") * 4 > 0.4f)
        {
            player.h = 1f;
        }
        else if(joystick.Horizontal * 2.2f + Input.GetAxis("Horizontal") * 4 < -0.4f)
        {
            player.h = -1;
        }
        else
        {
            player.h = 0;
        }

        // Vertical uses the unscaled keyboard axis and a 0.1 threshold, so a stick value above
        // about 0.045 already counts.
        if (joystick.Vertical * 2.2f + Input.GetAxis("Vertical") > 0.1f)
        {
            player.v = 1f;
        }
        else if (joystick.Vertical * 2.2f + Input.GetAxis("Vertical") < -0.1f)
        {
            player.v = -1;
        }
        else
        {
            player.v = 0;
        }

        #endregion

        #region Jump 점프

        // Because jump stays set, a held button sets player.j once and does not re-enter this
        // block each frame.
        if(!jump)
        {
            if (joyButton.pressed || Input.GetButtonDown("Fire2") || Input.GetButtonDown("Jump"))
            {
                jump = true;
                player.j = true;
            }
        }

        // && binds tighter than ||, so this clears the jump when jump is set and the touch button
        // was let go after a press, or on the release frame of Fire2 or Jump whatever jump holds.
        if (jump && (!joyButton.pressed && joyButton.check ) || Input.GetButtonUp("Fire2") || Input.GetButtonUp("Jump"))
        {
            jump = false;
            player.j = false;
            joyButton.check = false;
        }

        #endregion
    }
}

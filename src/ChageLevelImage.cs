using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main scene's start button and its two sprites: the first on the lobby, the second while the
/// stage map is open (LevelMove swaps them).
/// </summary>
public class ChageLevelImage : MonoBehaviour
{
    public Image StartButton;
    public Sprite StartFirstImage, StartSecondImage;
}

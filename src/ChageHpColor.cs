using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives the stage's HP bar its look: 1 normal, 2 healing, 3 poisoned.
/// </summary>
public class ChageHpColor : MonoBehaviour
{
    public Image hpImage;
    public Sprite normalImage, healImage, poisonImage;

    public void SetImage1()
    {
        hpImage.sprite = normalImage;
    }

    public void SetImage2()
    {
        hpImage.sprite = healImage;
    }

    public void SetImage3()
    {
        hpImage.sprite = poisonImage;
    }
}

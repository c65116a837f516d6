/*
 * On Awake, adds a child named icon0, icon1 and so on for each sprite. Each child gets a
 * RectTransform and an Image showing its sprite.
 */
using UnityEngine;

public class IconPreview : MonoBehaviour
{
    public Sprite[] icons;
    private GameObject icon;
    void Awake()
    {
        for (int a = 0; a != icons.Length; a++)
        {
            icon = new GameObject("icon" + a);
            icon.transform.SetParent(gameObject.transform);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<UnityEngine.UI.Image>();
            icon.GetComponent<UnityEngine.UI.Image>().sprite = icons[a];
        }
    }
    void Update()
    {

    }
}

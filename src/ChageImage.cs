/*
 * Loops an Image through sprites forever from Start, showing each sprite for animationSpeed
 * seconds, using cached wait objects.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChageImage : MonoBehaviour {

    public Image image;
    public Sprite[] sprites;
    public float animationSpeed;

	// Use this for initialization
	void Start () {
        StartCoroutine(CycleSprites());

    }

    public System.Collections.IEnumerator CycleSprites()
    {
        while(true)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                image.sprite = sprites[i];
                yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(animationSpeed);
            }
        }
    }
	
}

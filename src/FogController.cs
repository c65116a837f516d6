/*
 * Scrolls the fog left at 0.5 units per second and wraps it to local x = 14 once it passes -14,
 * looping over a 28-unit span.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
 

public class FogController :  MonoBehaviour
{

    void Update()
    {
        if (this.transform.localPosition.x < -14f)
        {
            this.transform.localPosition = new Vector3(14f, this.transform.localPosition.y, this.transform.localPosition.z);
        }
        else
        {
            transform.Translate(new Vector3(-0.5f, 0f, 0f) * Time.deltaTime);
        }
    }
}

/*
 * Spins the transform about Z at sr degrees per second of frame time.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Rotater : MonoBehaviour
{
    public ObscuredFloat sr = -1500.0f;


    void Update()
    {
        transform.Rotate(0, 0, (float)sr * Time.deltaTime);
    }

}

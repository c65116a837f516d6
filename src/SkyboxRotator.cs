/*
 * Spins the shared skybox material every frame, setting its _Rotation to elapsed seconds times
 * RotationPerSecond.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class SkyboxRotator : MonoBehaviour
{
    ObscuredBool _rotate = false;

    public ObscuredFloat RotationPerSecond = 1f;
    void Update()
    {
        RenderSettings.skybox.SetFloat("_Rotation", Time.time * RotationPerSecond);
    }
}

/*
 * Each frame, places the camera dist units behind the target along a blended heading, raises it by
 * height, and turns it to face the target.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;


public class FollowCam :  MonoBehaviour
{
    public Transform target;
    public float height;
    public float dist = 17.51652f;
    public float smoothRoate = -1f;



    // Update is called once per frame
    void Update()
    {
         // LerpAngle clamps t to 0..1, so the default smoothRoate of -1 gives t = 0 and keeps the
         // camera's own angles.
         float eulerAngleY = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, smoothRoate * Time.deltaTime);
         float eulerAngleX = Mathf.LerpAngle(transform.eulerAngles.x, target.eulerAngles.x, smoothRoate * Time.deltaTime);

        Quaternion rotation = Quaternion.Euler(eulerAngleX, eulerAngleY, 0);
        transform.position = target.position - (rotation * Vector3.forward * dist) + (Vector3.up * height);
        transform.LookAt(target);
    }
}

/*
 * Eases the camera toward targetPosition every frame unless the player's horizontalCamera flag is
 * set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class CamraTracking : MonoBehaviour
{
    public Player player;
    Vector3 lastmovigVelocity;
    public Vector3 targetPosition;

    public ObscuredFloat smoothTime = 4f;
    public ObscuredFloat upPosition = 17;

    void Update()
    {

        // Only a grounded player with the camera between 3.67 and 4.2 high moves the target down
        // to 3.67. Otherwise targetPosition keeps its previous value.
        if (player.groundCheck == true)
        {
            if (transform.position.y > 3.67f)
            {
                if (transform.position.y < 4.2f)
                {
                    targetPosition = new Vector3(0, 3.67f, 0);
                }

            }

        }

        if (player.horizontalCamera == false)
        {
            Vector3 pos = Vector3.SmoothDamp(transform.position, targetPosition, ref lastmovigVelocity, smoothTime);

            transform.position = pos;
        }
    }
}

/*
 * Lifts the player on a platform while they stand in its trigger, up to limit on local y. After
 * the player leaves, it eases the platform back to its start position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class Up : MonoBehaviour
{
    public ObscuredFloat limit = 8f;

    public Player player;

    private Vector3 Myposition;

    private ObscuredBool playerExit;

    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Each physics step inside the trigger moves the platform up 2 units per second. It
            // also nudges the player 0.1 up plus 0.04 in a local direction chosen by
            // player.direction.
            if (transform.localPosition.y < limit)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + 2f * Time.deltaTime, transform.position.z);
                switch (player.direction)
                {
                    case Player.RotateDir.Front:
                        player.transform.Translate(new Vector3(0f, 0.1f, 0.04f));
                        break;
                    case Player.RotateDir.Right:
                        player.transform.Translate(new Vector3(-0.04f, 0.1f, 0f));
                        break;
                    case Player.RotateDir.Back:
                        player.transform.Translate(new Vector3(0f, 0.1f, -0.04f));
                        break;
                    case Player.RotateDir.Left:
                        player.transform.Translate(new Vector3(0.04f, 0.1f, 0f));
                        break;
                }

                playerExit = false;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerExit = true;
        }
    }

    private void Start()
    {
        Myposition = transform.position;
    }

    private void Update()
    {
        // Lerp with a deltaTime fraction closes part of the gap each frame. Vector3 inequality
        // uses a small tolerance, so the return stops once the platform is close enough.
        if (playerExit && transform.position != Myposition)
        {
            transform.position = Vector3.Lerp(transform.position, Myposition, Time.deltaTime);
        }
    }
}

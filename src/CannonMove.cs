/*
 * An empty MonoBehaviour; CannonBallSpawn scales and moves its transform.
 */
using UnityEngine;



public class CannonMove : MonoBehaviour
{
}

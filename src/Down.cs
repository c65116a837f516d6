/*
 * Sinks a platform while the player stands on it and returns it afterwards. OnTriggerStay moves it
 * down 2 units per second until its local y reaches -2.09. After the player leaves, Update eases
 * it back toward the world position saved in Start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Down : MonoBehaviour
{
 
    ObscuredBool playerExit;

    Vector3 Myposition;

    

    private void OnTriggerStay(Collider other)
    {

        if(other.CompareTag("Player"))
        {

            if(transform.localPosition.y >-2.09f)
            {
                transform.Translate(new Vector3(0f, -2f * Time.deltaTime, 0));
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


    // Start is called before the first frame update
    void Start()
    {
        Myposition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (playerExit == true)
        {
            if (transform.position != Myposition)
            {
                // Lerp by Time.deltaTime closes a fraction of the remaining gap each frame. The
                // return therefore slows near the start and stops once Unity's approximate Vector3
                // comparison treats the two positions as equal.
                transform.position = Vector3.Lerp(transform.position, Myposition, Time.deltaTime);

            }
        }

    }
}

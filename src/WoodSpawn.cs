/*
 * Drops a reusable wood object from this spawner's position on a loop. Sand particles play first,
 * then the wood reappears at the spawner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WoodSpawn : MonoBehaviour
{
    public TopToBottom wood;
    public Rigidbody rb;
    public ParticleSystem sand;

    IEnumerator Spawn()
    {
        // One cycle lasts 5 seconds: 1.7 before the sand, 1.3 more before the wood is placed, then
        // 2.
        while (true)
        {
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1.7f);
            sand.Play();
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1.3f);
            wood.gameObject.SetActive(true);

            rb.isKinematic = true;
            rb.isKinematic = false;
            wood.transform.position = transform.position;
            wood.transform.rotation = transform.rotation;
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(2f);
        }
    }

    void Start()
    {
        // The first activation ran OnEnable, which started Spawn; stop it so one cycle runs.
        StopAllCoroutines();
        StartCoroutine(Spawn());

        wood.transform.position = transform.position;
    }

    private void OnEnable()
    {
        // Each enable starts a new Spawn and moves the wood back to the spawner.
        StartCoroutine(Spawn());

        wood.transform.position = transform.position;
    }
}

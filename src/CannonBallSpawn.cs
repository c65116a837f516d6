/*
 * Fires a cannon ball roughly every two seconds while enabled. The barrel squashes, springs back,
 * places and activates the ball at this spawn point, and recoils for 0.1 seconds. The explosion
 * particles play, and the shot sound plays depending on conditions.
 */
using UnityEngine;

public class CannonBallSpawn : MonoBehaviour
{

    public CannonBall cannonBall;
    public AudioSource cannonSound;
    public Player player;
    public Setting setting;
    public CannonMove cannonMove;
    public ParticleSystem explosionParticle;


    System.Collections.IEnumerator Spawn()
    {
        while (true)
        {

            //캐논볼 생성시 형태
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(1f);


            // The eight steps add 0.04 to y scale and remove 0.16 from z. The next line undoes
            // exactly that, so the scale returns to its start on every shot.
            for (int i = 0; i < 8; i++)
            {
                yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
                cannonMove.transform.localScale += new Vector3(0, 0.005f, -0.02f);

            }

            cannonMove.transform.localScale += new Vector3(0, -0.04f, 0.16f);
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.02f);

            cannonBall.transform.position = transform.position;
            cannonBall.gameObject.SetActive(true);
            cannonMove.transform.Translate(new Vector3(0, 0, -0.1f));
            StartCoroutine(CannonRight());

            // No sound when SfxSetting is not 0, the player has no HP left or the level is
            // cleared. The particles play regardless.
            if (setting.SfxSetting() == 0 && player.playerHp > 0 && setting.clearCheck == false)
            {
                cannonSound.Play();
            }

            explosionParticle.Play();

            // One cycle lasts 1 + 0.8 + 0.02 + 0.18 = 2.0 seconds.
            yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.18f);





        }

    }

    System.Collections.IEnumerator CannonRight()
    {

        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(0.1f);
        cannonMove.transform.Translate(new Vector3(0, 0, 0.1f));
    }
    // Use this for initialization
    void Start()
    {

        // OnEnable has already started Spawn on the first activation; stopping it first keeps a
        // single firing loop.
        StopAllCoroutines();
        StartCoroutine(Spawn());
        cannonBall.transform.position = transform.position;

    }
    /// <summary>
    /// Disabling the object stops its coroutines, so each re-enable starts a fresh loop.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(Spawn());
        cannonBall.transform.position = transform.position;
    }

}

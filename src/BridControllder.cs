/*
 * Drives a bird that idles with random animations until the player enters its trigger, then flies
 * off and disappears. On that first entry it picks Move or Move2 from the player's facing and
 * which side of the player the bird is on. It then counts the bird achievement and flies until a
 * local x bound, after which it deactivates. Awake records the starting position and OnEnable
 * deactivates any bird that is no longer there, so a bird that has flown stays hidden when
 * re-enabled.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class BridControllder : MonoBehaviour
{
    /// <summary>
    /// Holds the last animation roll, from 1 to 7.
    /// </summary>
    public ObscuredInt randomInt;
    /// <summary>
    /// Set on the first player entry. From then on, RandomAnimation only re-triggers Fly.
    /// </summary>
    ObscuredBool playerCheck;
    /// <summary>
    /// Makes sure the bird achievement is counted once per bird.
    /// </summary>
    ObscuredBool overlap_Check;

    public Animator animator;
    public Player player;
    public AudioSource flySound;
    public Setting setting;
    public AudioSource birSound;

    /// <summary>
    /// Position captured in Awake and compared in OnEnable.
    /// </summary>
    public Vector3 firstTr;

    void OnTriggerEnter(Collider other)
    {

        // Only the first entry starts a flight, so Move and Move2 never run together.
        if (other.CompareTag("Player") && !playerCheck)
        {
            playerCheck = true;
            birSound.Pause();
            animator.SetTrigger("Fly");



            // The take-off animation plays at three times normal speed.
            animator.speed = 3;

            // Front and Right compare x and z, and Back and Left swap Move and Move2 for the same
            // comparisons. Example: facing Front, with the bird at x 2 and the player at x 0, Move
            // starts. With equal coordinates no flight starts.
            switch (player.direction)
            {
                case Player.RotateDir.Front:

                    if (transform.position.x > player.transform.position.x)
                    {
                        StartCoroutine(Move());

                    }
                    else if (transform.position.x < player.transform.position.x)
                    {

                        StartCoroutine(Move2());

                    }
                    break;
                case Player.RotateDir.Right:
                    if (transform.position.z > player.transform.position.z)
                    {
                        StartCoroutine(Move());
                    }
                    else if (transform.position.z < player.transform.position.z)
                    {
                        StartCoroutine(Move2());
                    }
                    break;
                case Player.RotateDir.Back:
                    if (transform.position.x > player.transform.position.x)
                    {
                        StartCoroutine(Move2());
                    }
                    else if (transform.position.x < player.transform.position.x)
                    {
                        StartCoroutine(Move());
                    }
                    break;
                case Player.RotateDir.Left:
                    if (transform.position.z > player.transform.position.z)
                    {
                        StartCoroutine(Move2());
                    }
                    else if (transform.position.z < player.transform.position.z)
                    {
                        StartCoroutine(Move());
                    }
                    break;
            }

        }
    }

    void Start()
    {
        RandomAnimation();
    }
    private void Awake()
    {
        // Awake runs before the first OnEnable, so the first activation compares equal and the
        // bird stays active.
        firstTr = transform.position;
    }

    private void OnEnable()
    {
        if (firstTr != transform.position)
        {
            gameObject.SetActive(false);
        }
    }

    System.Collections.IEnumerator BirdSIng()
    {
        animator.SetTrigger("Sing");
        // Holds the Sing state for 2 seconds using a cached wait object.
        yield return Corutin_Optimization.YieldInstructionCache.WaitForSeconds(2f);
        animator.SetTrigger("SingEnd");
    }

    public void RandomAnimation()
    {
        if (playerCheck == false)
        {

            // Integer Random.Range excludes the upper bound, giving 1 to 7, one value per case
            // below.
            randomInt = Random.Range(1, 8);

            switch (randomInt)
            {


                case 1:
                    animator.SetTrigger("Idle");
                    break;

                case 2:
                    animator.SetTrigger("Watch");
                    break;

                case 3:
                    // The sound plays only when SfxSetting returns 0, while the Sing animation
                    // runs either way.
                    if (setting.SfxSetting() == 0)
                    {
                        birSound.Play();
                    }
                    StartCoroutine(BirdSIng());
                    break;

                case 4:
                    animator.SetTrigger("Worried");
                    break;

                case 5:
                    animator.SetTrigger("Ruffle");
                    break;

                case 6:
                    animator.SetTrigger("Peck");
                    break;

                case 7:
                    animator.SetTrigger("Preen");
                    break;
            }
        }
        //playerCheck == true
        else
        {

            animator.SetTrigger("Fly");

        }

    }

    System.Collections.IEnumerator Move()
    {

        if (setting.SfxSetting() == 0)
        {

            flySound.Play();
        }

        // Turns the bird along its flight. Move2 uses headings 180 degrees from each of these.
        switch (player.direction)
        {
            case Player.RotateDir.Front:
                transform.rotation = Quaternion.Euler(0, 90, 0);
                break;
            case Player.RotateDir.Right:
                transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
            case Player.RotateDir.Back:
                transform.rotation = Quaternion.Euler(0, -90, 0);
                break;
            case Player.RotateDir.Left:
                transform.rotation = Quaternion.Euler(0, -180, 0);
                break;
        }

        if (overlap_Check == false)
        {
            player.Achivement_Bird_Plus_Player();
            overlap_Check = true;
        }

        // Each frame moves 5 units per second in local x, rises 4 per second and drifts 1 per
        // second toward negative z. Starting from local x 0 it reaches 15 in about 3 seconds.
        // While Time.timeScale is 0, deltaTime is 0 and the bird holds still.
        while (transform.localPosition.x < 15)
        {
            transform.localPosition = new Vector3(transform.localPosition.x + 5 * Time.deltaTime, transform.localPosition.y + 4 * Time.deltaTime, transform.localPosition.z - 1 * Time.deltaTime);
            yield return null;
        }
        // Deactivation also stops this coroutine, and OnEnable keeps the moved bird hidden
        // afterwards.
        gameObject.SetActive(false);
    }

    System.Collections.IEnumerator Move2()
    {
        if (setting.SfxSetting() == 0)
        {
            flySound.Play();
        }
        switch (player.direction)
        {
            case Player.RotateDir.Front:
                transform.rotation = Quaternion.Euler(0, 270, 0);
                break;
            case Player.RotateDir.Right:
                transform.rotation = Quaternion.Euler(0, 180, 0);
                break;
            case Player.RotateDir.Back:
                transform.rotation = Quaternion.Euler(0, 90, 0);
                break;
            case Player.RotateDir.Left:
                transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
        }
        if (overlap_Check == false)
        {
            player.Achivement_Bird_Plus_Player();
            overlap_Check = true;
        }

        // Mirrors Move, with x falling until it passes -15.
        while (transform.localPosition.x > -15)
        {

            transform.localPosition = new Vector3(transform.localPosition.x - 5 * Time.deltaTime, transform.localPosition.y + 4 * Time.deltaTime, transform.localPosition.z - 1 * Time.deltaTime);
            yield return null;
        }
        gameObject.SetActive(false);
    }
}

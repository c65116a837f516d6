/*
 * Plays particle effects around the player. The ring coroutines wait 0.2 s, move this object to
 * the player, play the ring for 1.5 s, stop it, then clear it 2.5 s later. The background
 * coroutine clears the leaves and fog and replays them after 4 s each. Each coroutine runs only
 * when started with StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Corutin_Optimization;

using CodeStage.AntiCheat.ObscuredTypes;

public class FollowPlayer : MonoBehaviour {

    /// <summary>
    /// Set back to false only at the very end of ParticleStart, about 4.2 s after it starts;
    /// ParticleStart2 never changes it.
    /// </summary>
    public ObscuredBool particleCheck;
    public Player player; //플레이어 컨트롤러 스크립트
    public ParticleSystem ringParticle, leavesParticle, fog1, fog2, fog3, Heal;

    IEnumerator ParticleStart()
    {
        yield return YieldInstructionCache.WaitForSeconds(.2f);
        // The position is copied once, so the ring stays where the player stood.
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
        ringParticle.Play();
        yield return YieldInstructionCache.WaitForSeconds(1.5f);
        ringParticle.Stop();
        yield return YieldInstructionCache.WaitForSeconds(2.5f);
        ringParticle.Clear();
        particleCheck = false;
    } //ParticleStart

    IEnumerator ParticleStart2() //연속 이펙트 X.
    {
        yield return YieldInstructionCache.WaitForSeconds(.2f);
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
        ringParticle.Play();
        yield return YieldInstructionCache.WaitForSeconds(1.5f);
        ringParticle.Stop();
        yield return YieldInstructionCache.WaitForSeconds(2.5f);
        ringParticle.Clear();
    } //ParticleStart2

    IEnumerator ParticleStart3() //배경 파티클
    {
        if(leavesParticle != null)
        {
            leavesParticle.Clear();
            // When both groups are set, the fog wait comes after this one, so the fog replays
            // about 8 s after start.
            yield return YieldInstructionCache.WaitForSeconds(4.0f);
            leavesParticle.Play();
        }
        if (fog1 != null)
        {
            fog1.Clear();
            fog2.Clear();
            fog3.Clear();
            yield return YieldInstructionCache.WaitForSeconds(4.0f);
            fog1.Play();
            fog2.Play();
            fog3.Play();
        }
    } //ParticleStart3

    public void HealParticlePlay()
    {
        Heal.Play(); //Heal 파티클 플레이.
    }
}

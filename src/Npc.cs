/*
 * Each time the object is enabled, fires Wave unless rescueCheck is set, in which case it fires
 * Revival2; StartWaveAnim repeats only the wave.
 */
using UnityEngine;

public class Npc : MonoBehaviour
{
	public Animator animator;
	public bool rescueCheck;
	private void OnEnable()
	{
		if (!rescueCheck)
		{
			animator.SetTrigger("Wave");
		}
		else
		{
			animator.SetTrigger("Revival2");
		}
	}

	public void StartWaveAnim()
	{
		if (!rescueCheck)
		{
			animator.SetTrigger("Wave");
		}
	}
}

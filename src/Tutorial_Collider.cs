/*
 * Trigger that advances Tutorial_Stage1 one step when the Player enters and deactivates itself
 * once the Player leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial_Collider : MonoBehaviour {
	public Tutorial_Stage1 tutorial_Stage1;

	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player")){
			tutorial_Stage1.Tutorial_Nuber_Check();
		}
	}
	void OnTriggerExit(Collider other){
		if(other.CompareTag("Player")){
			this.gameObject.SetActive(false);
		}
	}
}

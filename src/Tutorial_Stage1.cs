/*
 * Runs the stage-1 tutorial as a numbered sequence: trigger colliders call Tutorial_Nuber_Check,
 * which performs the step for tutorial_Number, increments it, opens the chat and advances
 * typeEffect. Coroutines pulse hint images until shared flags change: firstColliderCheck ends the
 * joystick hint and lock_Check ends the lock hint. Update zeroes player input while the chat is
 * shown, and Start disables the object unless the character is on stage 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Corutin_Optimization;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class Tutorial_Stage1 : MonoBehaviour {
	public ObscuredBool firstColliderCheck, lock_Check, check;
	public TypeEffect typeEffect;
	public ObscuredInt tutorial_Number;
	public GameObject chat;
	public Player player;
	public Image joyStick_Background;
	public RectTransform joyStick_Controller;
	public Image jump;
	public GameObject upDownArrow;
	public Image upDownRockImage, bagFadeImage;
	public GameObject upDownArrow2;
	public Image invenFade;
	public Chat chat_Script;
	public Item item;
	public GameObject signal_Arrow, bag, inven;
	public Image lock_image, change_arrow;
	public ObscuredBool potion_Tutorial_Check, potion_Tutorial_Check2;
	public Chat chat_2;
	public Text move_end;

	IEnumerator ChageArrowColor(){
		float number = 1;
		float number2 = 1;
		Color startColor = joyStick_Background.color;
		Color EndColor = joyStick_Background.color;
		joyStick_Controller.gameObject.SetActive(true);
		// Alpha swings between about 0.23 and 0.6 at 0.4 per second. Meanwhile the knob slides
		// right at 160 units per second, or up once tutorial_Number reaches 4. Past 100 it stops
		// and ChageArrowColor2 resets it, so each sweep takes about 0.6 seconds plus a 0.8-second
		// pause.
		while(!firstColliderCheck){
			if(startColor.a > 0.6) number = -1;
			else if(startColor.a < 0.23) number = 1;
			startColor.a += number * 0.4f * Time.deltaTime;
			if(tutorial_Number < 4){
				joyStick_Background.color = startColor;
				if(!check) joyStick_Controller.anchoredPosition = new Vector2(joyStick_Controller.anchoredPosition.x + number2 * 160 * Time.deltaTime, 0);
				if(joyStick_Controller.anchoredPosition.x > 100){
					// Testing check before setting it means only one reset coroutine starts per
					// sweep.
					if(!check) StartCoroutine(ChageArrowColor2());
					check = true;
				}
			}
			else{
				joyStick_Background.color = startColor;
				if(!check) joyStick_Controller.anchoredPosition = new Vector2(0, joyStick_Controller.anchoredPosition.y + number2 * 160 * Time.deltaTime);
				if(joyStick_Controller.anchoredPosition.y > 100){
					if(!check) StartCoroutine(ChageArrowColor2());
					check = true;
				}
			}
			yield return null;
		}
		// Once firstColliderCheck is true, the knob is hidden and the background gets back its
		// starting color.
		joyStick_Controller.gameObject.SetActive(false);
		joyStick_Background.color = EndColor;
	}
	IEnumerator ChageArrowColor2(){
		yield return YieldInstructionCache.WaitForSeconds(0.4f);
		joyStick_Controller.anchoredPosition = new Vector2(0,0);
		yield return YieldInstructionCache.WaitForSeconds(0.4f);
		check = false;
	}
	/// <summary>
	/// Each potion step acts only when its own check flag is set; it hides its arrow and advances
	/// the chat text.
	/// </summary>
	public void PotionTutorial(){
		if(potion_Tutorial_Check){
			chat_2.cheak2 = true;
			upDownArrow.SetActive(false);
			bagFadeImage.gameObject.SetActive(false);
			chat.SetActive(true);
			typeEffect.NextText();
		}
	}
	public void PotionTutorial2(){
		if(potion_Tutorial_Check2){
			upDownArrow2.SetActive(false);
			chat.SetActive(true);
			typeEffect.NextText();
		}
	}
	IEnumerator ChageJumpColor(){
		float number = 1;
		Color startColor = jump.color;
		// Pulses the jump alpha between 0 and about 0.17 while firstColliderCheck holds, then
		// fades it out at 0.2 per second, about 0.85 seconds from the peak.
		while(firstColliderCheck){
			if(startColor.a > 0.17) number = -1;
			else if(startColor.a < 0.001) number = 1;
			startColor.a += number * 0.2f * Time.deltaTime;
			jump.color = startColor;
			yield return null;
		}
		while(startColor.a > 0){
			startColor.a += -0.2f * Time.deltaTime;
			jump.color = startColor;
			yield return null;
		}
	}
	IEnumerator Chage_Lock_image(){
		float number = 1;
		Color startColor = lock_image.color;
		Color EndColor = startColor;
		while(!lock_Check){
			if(startColor.a > 0.99) number = -1;
			else if(startColor.a < 0.2f) number = 1;
			startColor.a += number * 0.8f * Time.deltaTime;
			lock_image.color = startColor;
			change_arrow.color = startColor;
			yield return null;
		}
		// Both images are reset to lock_image's starting color, change_arrow included.
		lock_image.color = EndColor;
		change_arrow.color = EndColor;
	}
	public void Tutorial_Nuber_Check(){
		// Every step sets the same chat_Script value and shows the chat; step 0 sets typeEffect to
		// text 18 instead of advancing it. Step 1 stops the joystick hint and step 2 clears the
		// flag, so step 5 restarts the hint, vertically since tutorial_Number is then 5. Numbers
		// past 8 match no case and only increment.
		switch(tutorial_Number){
			case 0 :
				chat_Script.a = -470;
				typeEffect.textNumber = 18;
				chat.SetActive(true);
				break;
			case 1 :
				chat_Script.a = -470;
				firstColliderCheck = true;
				chat.SetActive(true);
				typeEffect.NextText();
				break;
			case 2 :
				chat_Script.a = -470;
				firstColliderCheck = false;
				chat.SetActive(true);
				typeEffect.NextText();
				signal_Arrow.SetActive(true);
				break;
			case 3 :
				chat_Script.a = -470;
				StartCoroutine(Chage_Lock_image());
				chat.SetActive(true);
				typeEffect.NextText();
				bagFadeImage.gameObject.SetActive(true);
				break;
			case 4 :
				chat_Script.a = -470;
				upDownRockImage.gameObject.SetActive(true);
				chat.SetActive(true);
				typeEffect.NextText();
				break;
			case 5 :
				chat_Script.a = -470;
				upDownRockImage.gameObject.SetActive(false);
				StartCoroutine(ChageArrowColor());
				chat.SetActive(true);
				typeEffect.NextText();
				break;
			case 6 :
				chat_Script.a = -470;
				firstColliderCheck = true;
				chat.SetActive(true);
				typeEffect.NextText();
				break;
			case 7 :
				chat_Script.a = -470;
				bag.SetActive(true);
				inven.SetActive(false);
				item.tutorial_Potion = 1;
				item.Tutuorial_Potion();
				chat.SetActive(true);
				typeEffect.NextText();
				break;
			case 8 :
				chat_Script.a = -470;
				chat.SetActive(true);
				typeEffect.NextText();
				item.Push_On();
				break;
		}
		tutorial_Number += 1;
	}
	
	void Update () {
		if(chat.activeInHierarchy || typeEffect.textNumber == 34 || typeEffect.textNumber == 36){
			player.v = 0;
			player.h = 0;
			player.j = false;
			// Setting ladderJumpCheck before starting the coroutine by name keeps it from being
			// restarted every frame while input is blocked.
			if(!player.ladderJumpCheck) {
				player.ladderJumpCheck = true;
				player.StartCoroutine("LadderJumpCheck");
			}
		}
	}
	void Start () {
		
		// int.Parse throws on a non-numeric stage value; any stage other than 1 disables this
		// object, which also stops Update.
		if(int.Parse(item.character["rows"][0]["stage"]["N"].ToString()) == 1){
			player.playerHp = 50;
			player.UpdateHp();
			StartCoroutine(ChageArrowColor());
			move_end.text = GameManager.gameManager.menu[4][GameManager.gameManager.nation].ToString();
			if(GameManager.gameManager.nation == "en") move_end.fontStyle = FontStyle.Normal;
		}
		else this.gameObject.SetActive(false);
    }
}

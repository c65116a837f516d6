/*
 * Controls the lobby tutorial arrows from the stage stored in the server character data. Stage 1
 * shows the start arrow, stage 2 with a first quest state of "0" points the stage arrow at a
 * quest, and anything else deactivates the object. The check and check2 flags let later calls
 * cancel arrows that a waiting coroutine would otherwise show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Corutin_Optimization;

public class Tutorial : MonoBehaviour {
	public ObscuredBool tutorialCheck = true;
	ObscuredBool check, check2;
	public Image fadeImage, gameStartFadeImage, gameStageFadeImage;
	public GameObject startArrow, stageArrow;
	public GameManager gameManager;
	public Chat chat;
	public Achivement achivement;
	public MainServer_Chr mainServer_Chr;

	IEnumerator StartTutorial(){
		// Start clears tutorialCheck before starting this, so from there the stage path runs and
		// StageUi is set to 1. The fade runs only when tutorialCheck is true; at 0.7 alpha per
		// second, an opaque image clears in about 1.4 seconds.
		if(!tutorialCheck){
			StartCoroutine(StartStage());
			PlayerPrefs.SetInt("StageUi", 1);
		}
		else{
			fadeImage.gameObject.SetActive(true);
			Color startColor = fadeImage.color;
			while(startColor.a > 0){
				startColor.a -= 0.7f * Time.deltaTime;
				fadeImage.color = startColor;
				yield return null;
			}
			fadeImage.gameObject.SetActive(false);
		}
	}
	//현재 스테이지 튜토리얼 초기화
	public void Tutorial_Reset(){
		PlayerPrefs.SetInt("StageUi", 1);
	}
	public void TutorialCheck(){ if(!tutorialCheck) StartCoroutine(StartStage2()); }
	public void StartStage3(){ stageArrow.SetActive(false); check2 = true; }

	IEnumerator StartStage2(){
		gameStartFadeImage.gameObject.SetActive(false);
		gameStageFadeImage.gameObject.SetActive(true);
		startArrow.SetActive(false);
		check =  true;
		// If StartStage3 runs during this delay, check2 keeps the stage arrow hidden.
		yield return YieldInstructionCache.WaitForSeconds(0.8f);
		if(!check2) stageArrow.SetActive(true);
	}
	IEnumerator StartStage(){
		gameStartFadeImage.gameObject.SetActive(true);
		yield return YieldInstructionCache.WaitForSeconds(0.5f);

		// check is set by StartStage2, so the start arrow stays hidden if that ran during the
		// half-second wait.
		if(!check) startArrow.SetActive(true);
	}
	IEnumerator Quest_Co(){
		yield return YieldInstructionCache.WaitForSeconds(0.4f);
		stageArrow.SetActive(true);
		RectTransform stageArrow_rect = stageArrow.GetComponent<RectTransform>();
		stageArrow_rect.localPosition = new Vector2(-459, -125);
	}
	IEnumerator Quest_Co2(){
		yield return YieldInstructionCache.WaitForSeconds(0.4f);
		stageArrow.SetActive(true);
		RectTransform stageArrow_rect = stageArrow.GetComponent<RectTransform>();
		stageArrow_rect.localPosition = new Vector2(384, 115);
	}
	public void Stage2_Quest_Check(){
		// Acts only while the first quest row's state is "0" and the Achivement's check3 is false;
		// the arrow then moves to its second position after 0.4 seconds.
		if(achivement.quest_Achievements["rows"][0]["Quest_State"]["N"].ToString() == "0"){
			if(!achivement.check3){
				stageArrow.SetActive(false);
				chat.a = 133.6f;
				StartCoroutine(Quest_Co2());
			}
		}
	}
	void Start () {
		// int.Parse throws on a non-numeric stage value.
		ObscuredFloat stage = int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString());
		if(stage == 1){
			tutorialCheck = false;
			StartCoroutine(StartTutorial());
		}
		else if(stage == 2 && achivement.quest_Achievements["rows"][0]["Quest_State"]["N"].ToString() == "0"){
			chat.a = -100;
			StartCoroutine(Quest_Co());
		}
		else{
			this.gameObject.SetActive(false);
		}
	}
}

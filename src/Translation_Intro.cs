/*
 * Localizes the intro and nickname screens once at startup: unless GameManager's nation is "ko",
 * each assigned Text is overwritten with the GameManager.menu entry for that nation. For "ko" the
 * texts set in the scene stay as they are. For "en", a set of labels is also switched to normal
 * font style.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translation_Intro : MonoBehaviour {
	public Text touch_to_Start, goole_login, guest_login, guest_login_Warning, network_check, you_have_to_update, update,
				notice, notice_2, notice_3, cancel, cancel_2, agree;
	public Text nickname_set, nickname_input_box, decide, decide_2;

	void Start () {
		if(GameManager.gameManager.nation != "ko"){
			// The start prompt is the only label that also gets a fixed size of 50 and normal
			// style for every nation other than "ko".
			touch_to_Start.fontSize = 50;
			touch_to_Start.fontStyle = FontStyle.Normal;
			touch_to_Start.text = GameManager.gameManager.menu[94][GameManager.gameManager.nation].ToString();
			// The three notice labels, like the cancel and decide pairs below, are chained
			// assignments that all receive the same translated string.
			notice.text = notice_2.text = notice_3.text = GameManager.gameManager.menu[100][GameManager.gameManager.nation].ToString();
			you_have_to_update.text = GameManager.gameManager.menu[110][GameManager.gameManager.nation].ToString();
			update.text = GameManager.gameManager.menu[111][GameManager.gameManager.nation].ToString();
			network_check.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
			guest_login_Warning.text = GameManager.gameManager.menu[97][GameManager.gameManager.nation].ToString();
			goole_login.text = GameManager.gameManager.menu[95][GameManager.gameManager.nation].ToString();
			guest_login.text = GameManager.gameManager.menu[96][GameManager.gameManager.nation].ToString();
			cancel.text = cancel_2.text = GameManager.gameManager.menu[98][GameManager.gameManager.nation].ToString();
			agree.text = GameManager.gameManager.menu[99][GameManager.gameManager.nation].ToString();
			nickname_set.text = GameManager.gameManager.menu[105][GameManager.gameManager.nation].ToString();
			nickname_input_box.text = GameManager.gameManager.menu[106][GameManager.gameManager.nation].ToString();
			decide.text = decide_2.text = GameManager.gameManager.menu[107][GameManager.gameManager.nation].ToString();
			// Only this branch changes styles, so the login, guest warning, network and nickname
			// input labels keep their scene style in every language.
			if(GameManager.gameManager.nation == "en"){
				notice.fontStyle = notice_2.fontStyle = notice_3.fontStyle = update.fontStyle = cancel.fontStyle = cancel_2.fontStyle =
				agree.fontStyle = you_have_to_update.fontStyle = nickname_set.fontStyle = decide.fontStyle = decide_2.fontStyle = FontStyle.Normal;
			}
		}
	}
}

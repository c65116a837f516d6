/*
 * Fills the in-stage menu, settings and reward labels from GameManager.menu for the current nation
 * at startup. It then builds one combined label from two menu entries placed around a range chosen
 * by the Item's what_Stage. Text is assembled in the Item's StringBuilder, which is cleared before
 * each build and again at the end so it is left empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translation_Stage : MonoBehaviour {
	public Text stage_continue, setting, setting_2, stop, music, sfx, master_Volume, tower_of_Failure, setting_floor;
	public Item item;
	public Text rewardx2, notice, check_network, retry;
	
	void Start () {
		stage_continue.text = GameManager.gameManager.menu[114][GameManager.gameManager.nation].ToString();
		setting.text = setting_2.text = GameManager.gameManager.menu[54][GameManager.gameManager.nation].ToString(); 
		stop.text = GameManager.gameManager.menu[115][GameManager.gameManager.nation].ToString();
		music.text = GameManager.gameManager.menu[44][GameManager.gameManager.nation].ToString();
		// sb belongs to the Item, so it is cleared before use; the sound-effects label is built as
		// a leading space followed by the entry.
		item.sb.Remove(0, item.sb.Length);
		item.sb.Append(" ");
		item.sb.Append(GameManager.gameManager.menu[45][GameManager.gameManager.nation].ToString());
		sfx.text = item.sb.ToString();
		master_Volume.text = GameManager.gameManager.menu[46][GameManager.gameManager.nation].ToString();
		rewardx2.text = GameManager.gameManager.menu[116][GameManager.gameManager.nation].ToString();
		retry.text = GameManager.gameManager.menu[160][GameManager.gameManager.nation].ToString();
		notice.text = GameManager.gameManager.menu[100][GameManager.gameManager.nation].ToString();
		check_network.text = GameManager.gameManager.menu[113][GameManager.gameManager.nation].ToString();
		// The texts above are set for every nation, but only "en" switches these labels to normal
		// font style.
		if(GameManager.gameManager.nation == "en"){
			stage_continue.fontStyle = setting.fontStyle = setting_2.fontStyle = 
			stop.fontStyle = music.fontStyle = sfx.fontStyle = master_Volume.fontStyle = retry.fontStyle =
			check_network.fontStyle = notice.fontStyle = FontStyle.Normal;
		}
		item.sb.Remove(0, item.sb.Length);
		item.sb.Append(GameManager.gameManager.menu[156][GameManager.gameManager.nation].ToString());
		// For example, what_Stage 3 yields menu[156], then "13~20", then menu[87]. A value outside
		// 1 to 12 appends no range, so the two entries end up joined directly.
		switch(item.what_Stage){
			case 1 :
				item.sb.Append("1~4");
				break;
			case 2 :
				item.sb.Append("5~12");
				break;
			case 3 :
				item.sb.Append("13~20");
				break;
			case 4 :
				item.sb.Append("21~28");
				break;
			case 5 :
				item.sb.Append("29~36");
				break;
			case 6 :
				item.sb.Append("37~44");
				break;
			case 7 :
				item.sb.Append("45~52");
				break;
			case 8 :
				item.sb.Append("53~60");
				break;
			case 9 :
				item.sb.Append("61~68");
				break;
			case 10 :
				item.sb.Append("69~76");
				break;
			case 11 :
				item.sb.Append("77~84");
				break;
			case 12 :
				item.sb.Append("85~89");
				break;
		}
		item.sb.Append(GameManager.gameManager.menu[87][GameManager.gameManager.nation].ToString());
		tower_of_Failure.text = setting_floor.text = item.sb.ToString();
		item.sb.Remove(0, item.sb.Length);
    }
}

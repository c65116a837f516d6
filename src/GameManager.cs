using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;

/// <summary>
/// Each scene's manager: the player's language, the menu and story text tables read as
/// menu[row][nation] and data[row][nation], the loading image and the moves between scenes.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager gameManager;

    public string nation;
    public JsonData menu;
    public JsonData data;
    public GameObject loadingImage;

    void Awake()
    {
        gameManager = this;
        // Translation.Save_* keeps the player's choice; a new player starts in Korean.
        nation = PlayerPrefs.GetString("nation", "ko");
        menu = JsonMapper.ToObject(Resources.Load<TextAsset>("menu").text);
        data = JsonMapper.ToObject(Resources.Load<TextAsset>("data").text);
    }

    public void MoveIntroScene() { SceneManager.LoadScene("Intro"); }
    public void MoveScene1() { SceneManager.LoadScene("Scene1"); }
    public void MoveLoadingMainScene() { SceneManager.LoadScene("Main"); }
    public void MoveMainScene() { SceneManager.LoadScene("Main"); }
    public void MoveStage1Scene() { SceneManager.LoadScene("Stage1"); }
    public void MoveStage2Scene() { SceneManager.LoadScene("Stage2"); }
    public void MoveStage3Scene() { SceneManager.LoadScene("Stage3"); }
    public void MoveStage4Scene() { SceneManager.LoadScene("Stage4"); }
    public void MoveStage5Scene() { SceneManager.LoadScene("Stage5"); }
    public void MoveStage6Scene() { SceneManager.LoadScene("Stage6"); }
    public void MoveStage7Scene() { SceneManager.LoadScene("Stage7"); }
    public void MoveStage8Scene() { SceneManager.LoadScene("Stage8"); }
    public void MoveStage9Scene() { SceneManager.LoadScene("Stage9"); }
    public void MoveStage10Scene() { SceneManager.LoadScene("Stage10"); }
    public void MoveStage11Scene() { SceneManager.LoadScene("Stage11"); }
    public void MoveStage12Scene() { SceneManager.LoadScene("Stage12"); }
}

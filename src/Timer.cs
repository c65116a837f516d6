/*
 * Adds frame time until player.stageClearCheck is true and shows it as minutes and seconds. On
 * clear, it turns the time into total seconds, calls item.BestTimeSet, and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class Timer : MonoBehaviour
{
    public Text text;
   
    public ObscuredFloat timeCount =0;
    private ObscuredInt min;
    public Player player;

    public Item item;
    void Update()
    {
        if (player.stageClearCheck == false)
        {
            timeCount += Time.deltaTime;
            if(timeCount >= 60)
            {
                min = min+1;
                timeCount = timeCount-60;
            }
            text.text = string.Format("{0:D2} : {1:D2}", min, (int)timeCount);
            
        }
        else
        {
            Debug.Log("min: " + min + " s: " + timeCount);
            // For example, min 2 with timeCount 15.4 becomes 135.4.
            timeCount = (int)min * 60 + timeCount;
            Debug.Log(timeCount);
            item.BestTimeSet();
            this.enabled = false;
        }
    }
    
}

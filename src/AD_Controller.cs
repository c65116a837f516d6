/*
 * Scene-level entry point for UI actions that show rewarded ads or start in-app purchases through
 * the persistent AD object. Start finds the AD and registers this controller back on it, so the
 * AD's reward handlers can reach this scene's item, save and main_Ad. The ad methods forward to
 * AD's matching Ad_ method. The purchase methods pass a product id string to the AD's
 * inAppPurchaser.
 */
using UnityEngine;
using LitJson;
using System;
using System.Linq;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class AD_Controller : MonoBehaviour
{

    public Item item;
    public Save save;
    public Main_Ad main_Ad;
    public MainServer mainServer;
    public AD ad;
    public void Start()
    {
        ad = FindObjectOfType<AD>();
        ad.aD_Controller = this;
    }

    // 광고 코드
    public void Ad_Save()
    {
        // Runs once per entry in item_Json rows. An entry without a Remove_Ad key shows the save
        // ad, and an entry with it saves directly. With no rows, nothing happens.
        for (int i = 0; i < item.item_Json["rows"].Count; i++)
        {
            if (!item.item_Json["rows"][i].Keys.Contains("Remove_Ad"))
            {
                ad.Ad_Save();
            }
            else
            {
                save.GameSave();
            }
        }

    }
    public void Ad_Coin_Reward_double()
    {
        // The doubled-coin ad is offered only while item.reward_check is false.
        if (!item.reward_check)
        {
            ad.Ad_Coin_Reward_double();
        }

    }
    public void Ad_Map_Reward_10()
    {
        ad.Ad_Map_Reward_10();
    }


    public void Ad_Coin_Reward_Random()
    {
        ad.Ad_Coin_Reward_Random();
    }

    public void Ad_Gem_Reward_Random()
    {
        ad.Ad_Gem_Reward_Random();
    }

    public void Ad_Potion_Reward_Random()
    {
        ad.Ad_Potion_Reward_Random();
    }





    //인앱 결제 코드

    public void Buy_InApp_Gem_100()
    {
        ad.inAppPurchaser.BuyProductID("gem_100");
    }
    public void Buy_InApp_Gem_312()
    {
        ad.inAppPurchaser.BuyProductID("gem_312");
    }
    public void Buy_InApp_Gem_525()
    {
        ad.inAppPurchaser.BuyProductID("gem_525");
    }
    public void Buy_InApp_Gem_1060()
    {
        ad.inAppPurchaser.BuyProductID("gem_1060");
    }
    public void Buy_InApp_Gem_3210()
    {
        ad.inAppPurchaser.BuyProductID("gem_3210");
    }
    public void Buy_InApp_Gem_5500()
    {
        ad.inAppPurchaser.BuyProductID("gem_5500");
    }
    public void Buy_InApp_Month_Gem()
    {
        ad.inAppPurchaser.BuyProductID("month_gem");
    }
    public void Buy_InApp_Remove_Ad()
    {
        ad.inAppPurchaser.BuyProductID("ad_remove");
    }
    public void Buy_InApp_Unlimited_Map()
    {
        ad.inAppPurchaser.BuyProductID("unlimited_map");
    }



}

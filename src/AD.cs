/*
 * Shows Google Mobile Ads rewarded videos and sends each earned reward to the matching game
 * action. One AD instance is kept across scene loads. Start initializes the SDK, subscribes the
 * handlers to the shared rewarded-video object and requests an ad. Each public Ad_ method stores a
 * numeric ad_id before showing, and the event handlers read that id later. On opening they find
 * the scene's AD_Controller and pause time and sound, on reward they dispatch by id, and on
 * closing they resume time, request another ad and start a sound coroutine.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class AD : MonoBehaviour
{

    /// <summary>
    /// Assigned only in Start, so the Ad_ methods rely on Start having run first.
    /// </summary>
    RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Points at the current scene's controller. It is set by AD_Controller.Start and looked up
    /// again when an ad opens and after it closes.
    /// </summary>
    public AD_Controller aD_Controller;
    /// <summary>
    /// Says which reward the pending ad grants: 1 save, 2 doubled coins, 3 map, 4 coins, 5 gems, 6
    /// potion.
    /// </summary>
    public ObscuredInt ad_id;

    public static AD adInstance;
    public InAppPurchaser inAppPurchaser;
    void Awake()
    {
        DontDestroyOnLoad(this);

        // The first AD becomes adInstance and any later copy destroys its own GameObject, so a
        // single ad owner persists across scenes.
        if (adInstance == null)
        {
            adInstance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void Ad_Save()
    {
        // Every Ad_ method shows only an already loaded ad; otherwise it asks for another load,
        // logs, and no reward is given.
        if (rewardBasedVideo.IsLoaded())
        {
            // Set before Show because the reward and close handlers fire later and decide what to
            // run from this value.
            ad_id = 1;
            rewardBasedVideo.Show();

        }
        else
        {
            RequestRewardBasedVideo();
            Debug.Log("광고가 없습니다.");
        }
    }

    public void Ad_Coin_Reward_double()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            ad_id = 2;
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
            Debug.Log("광고가 없습니다.");
        }
    }
    public void Ad_Map_Reward_10()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            ad_id = 3;
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
            Debug.Log("광고가 없습니다.");
        }
    }

    public void Ad_Coin_Reward_Random()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            ad_id = 4;
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
            Debug.Log("광고가 없습니다.");
        }
    }

    public void Ad_Gem_Reward_Random()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            ad_id = 5;
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
            Debug.Log("광고가 없습니다.");
        }
    }
    public void Ad_Potion_Reward_Random()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            ad_id = 6;
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideo();
            Debug.Log("광고가 없습니다.");
        }
    }
    public void Start()
    {
        string appId = "ca-app-pub-0000000000000000~0000000000";

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd event handler 
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Handlers are attached before the first LoadAd so that load's success or failure reaches
        // them.
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        // The first load is requested at startup; each later load is requested on close, or when
        // an ad is asked for and none is loaded.
        this.RequestRewardBasedVideo();
    }
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("TEST_DEVICE_ID_1")
            .AddTestDevice("TEST_DEVICE_ID_2")
            .AddTestDevice("TEST_DEVICE_ID_3")
            .AddTestDevice("TEST_DEVICE_ID_4")

            .Build();
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }




    // Events
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");

        // Looked up at this point because the controller lives in the current scene, while this
        // object outlives scene loads.
        aD_Controller = FindObjectOfType<AD_Controller>().GetComponent<AD_Controller>();
        aD_Controller.ad = this;

        AudioSource[] allObjects = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        // Every AudioSource found is disabled and time is frozen while the ad plays. Time scale
        // goes back to 1 on reward and on close.
        for (int i = 0; i < allObjects.Length; i++)
        {
            allObjects[i].enabled = false;
        }
        Time.timeScale = 0;

    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");

        Time.timeScale = 1;
        // The next ad is requested as soon as this one closes.
        RequestRewardBasedVideo();



        // The coroutines are started by name, so save needs methods named Sound_On and Sound_On2
        // and main_Ad needs Sound_On. Ids 3 to 6 and any other value go to main_Ad.
        if (ad_id == 1)
        {
            aD_Controller.save.StartCoroutine("Sound_On");
        }
        else if (ad_id == 2)
        {
            aD_Controller.save.StartCoroutine("Sound_On2");
        }
        else
        {
            aD_Controller.main_Ad.StartCoroutine("Sound_On");
        }

        // Refreshes the reference so it matches whichever scene is now loaded.
        aD_Controller = FindObjectOfType<AD_Controller>().GetComponent<AD_Controller>();
        aD_Controller.ad = this;
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Time is unfrozen here as well, separately from the close event.
        Time.timeScale = 1;
        // Any ad_id outside 1 to 6 grants nothing.
        switch (ad_id)
        {
            case 1:
                aD_Controller.save.GameSave();
                break;
            case 2:
                aD_Controller.item.Ad_Coin_Reward_x2();
                break;
            case 3:
                aD_Controller.main_Ad.Ad_Map_Reward();
                break;
            case 4:
                aD_Controller.main_Ad.Ad_Coin_Reward();
                break;
            case 5:
                aD_Controller.main_Ad.Ad_Gem_Reward();
                break;
            case 6:
                aD_Controller.main_Ad.Ad_potion_Reward();
                break;
        }
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

}

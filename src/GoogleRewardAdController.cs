/*
 * Wraps the Google Mobile Ads rewarded video singleton. Awake subscribes the ad callbacks and arms
 * a retry timer. Update keeps requesting an ad while none is loaded or showing, backing off 0, 5,
 * 20, 80, then 300 s. The callbacks only set flags and store their arguments, and Update later
 * raises actRewarded and actClose from them. Handling the close resets the backoff.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class GoogleRewardAdController : MonoBehaviour
{
    public static GoogleRewardAdController instance = null;
    
    private void Awake()
    {
        // Last Awake wins. Other code reaches the ad through this static field.
        instance = this;

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoRewardedClosed;
        rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoRewardedFailed;
        rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeavingApplication;

        initDelayedCallTime();
    }
    
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Returns without requesting when there is no network. Update has already advanced the timer,
    /// so the next try still waits.
    /// </summary>
    private void requestRewardBasedVideoImpl()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        string adUnitId = "unexpected_platform";
        Debug.Log("rewardBasedVideo.LoadAd !!");
        AdRequest request = new AdRequest.Builder()
        .Build();
    
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    /// <summary>
    /// Suppresses load requests while an ad is on screen. Cleared when the close is handled in
    /// Update.
    /// </summary>
    protected bool isShowingRewardVideo = false;

    protected float delayedCallTimer = 0f;
    protected int delayedCallTimeTableIndex = 0;
    /// <summary>
    /// Example: the timer starts at 0, so the first frame requests an ad and sets 5 s. Each failed
    /// wait steps to 20, then 80, then stays at 300, since the index is capped at the last entry.
    /// </summary>
    protected float[] delayedCallTimeTable = new float[] { 0f, 5f, 20f, 80f, 300f };


    private bool blHandleRewardBasedVideoRewarded = false;
    private Reward rewardedArgs;
    private bool blHandleRewardBasedVideoRewardedClosed = false;
    private EventArgs closedArgs;

    void Update()
    {
        // 広告ロード制御(遅延リトライ制御)
        if (!IsLoadedRewardBasedVideo() && !isShowingRewardVideo)
        {
            bool blCallRequest = false;
            delayedCallTimer -= Time.deltaTime;
            if (delayedCallTimer < 0)
            {
                blCallRequest = true;
                incrementDelayedCallTime();
            }

            if (blCallRequest)
            {
                requestRewardBasedVideoImpl();
            }

        }

        // When both flags are set in one frame, the reward is raised before the close.
        if (blHandleRewardBasedVideoRewarded)
        {
            if (actRewarded != null)
            {
                actRewarded(this, rewardedArgs);
            }
            blHandleRewardBasedVideoRewarded = false;
        }

        if (blHandleRewardBasedVideoRewardedClosed)
        {
            if (actClose != null)
            {
                actClose(this, closedArgs);
            }
            isShowingRewardVideo = false;
            initDelayedCallTime();

            blHandleRewardBasedVideoRewardedClosed = false;
        }
    }

    private void initDelayedCallTime()
    {
        delayedCallTimeTableIndex = 0;
        delayedCallTimer = delayedCallTimeTable[delayedCallTimeTableIndex];
    }

    private void incrementDelayedCallTime()
    {
        delayedCallTimeTableIndex = Mathf.Min(delayedCallTimeTableIndex + 1, delayedCallTimeTable.Length - 1);
        delayedCallTimer = delayedCallTimeTable[delayedCallTimeTableIndex];
    }

    /// <summary>
    /// Used by Update to pause retries while an ad is ready.
    /// </summary>
    public bool IsLoadedRewardBasedVideo()
    {
        return rewardBasedVideo.IsLoaded();
    }

    /// <summary>
    /// Returns false without showing when no ad is loaded, so callers can fall back.
    /// </summary>
    public bool ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            Debug.Log("IsLoaded TRUE !!");
            isShowingRewardVideo = true;
            rewardBasedVideo.Show();  // 動画が終了すると、ハンドラ HandleRewardBasedVideoRewardedClosed が呼ばれる
            return true;
        }
        Debug.Log("IsLoaded FALSE !!");
        return false;
    }

    // ビデオ広告のロードが完了するとよばれる
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoLoaded");
    }

    // ビデオ広告の終了が報告されると呼ばれる（再生できたら）
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Debug.Log("HandleRewardBasedVideoRewarded");
        blHandleRewardBasedVideoRewarded = true;
        rewardedArgs = args;
    }

    // 広告終了時に呼ばれる。広告を中断していない場合、HandleRewardBasedVideoRewardedのあとに呼ばれる
    public void HandleRewardBasedVideoRewardedClosed(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoRewardedClosed");
        blHandleRewardBasedVideoRewardedClosed = true;
        closedArgs = args;
    }

    public void HandleRewardBasedVideoRewardedFailed(object sender, AdFailedToLoadEventArgs args)

    {
        Debug.Log("Failed to load video reward : " + args.Message);

    }

    // プレイヤーが広告読み込みのために広告アプリに移動した
    // ユーザが広告をクリックするとよばれる
    protected void HandleRewardBasedVideoLeavingApplication(object sender, EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoLeavingApplication");
    }

    /// <summary>
    /// Raised from Update with the stored arguments. Subscribers must be added before an ad
    /// finishes.
    /// </summary>
    public event EventHandler<Reward> actRewarded;
    public event EventHandler<EventArgs> actClose;

    public string adAppIdAndroid = "YOUR_ANDROID_APP_ID";
    public string adIdRewardAndroid = "YOUR_ANDROID_REWARD_AD_UNIT_ID";
    public string adAppIdIOS = "YOUR_IOS_APP_ID";
    public string adIdRewardIOS = "YOUR_IOS_REWARD_AD_UNIT_ID";
}

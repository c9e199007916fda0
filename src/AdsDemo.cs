/*
 * Drives Unity Ads for the scene: on start it registers itself as the ads listener, initializes
 * the SDK, preloads the rewarded placement and keeps retrying the banner until it shows. Three
 * separate countdowns, each ticked every frame and drawn into its own Text label, gate
 * ShowRewarded, ShowRewarded2 and ShowRewarded3, while ShowRewardedSign and ShowRewarded4 have no
 * cooldown. Each rewarded entry point stores a callback in rewardMethod, and OnUnityAdsDidFinish
 * runs that callback only when the rewarded placement reports Finished. A reward therefore needs a
 * Show call followed by the SDK's finish event.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsDemo : MonoBehaviour, IUnityAdsListener
{
    /// <summary>
    /// Callback type for granting a reward; it takes no arguments, so the caller binds whatever
    /// context it needs.
    /// </summary>
    public delegate void RewardDelegate();
    /// <summary>
    /// Shared by every rewarded entry point: each call overwrites it, so the reward granted on
    /// finish is the one from the most recent call, whichever timer that call used.
    /// </summary>
    public RewardDelegate rewardMethod;

    private string gameID = "YOUR_UNITY_ADS_GAME_ID";

    private MessageUI message;

    public  Text txtTimer;
    public  Text txtTimer2;
    public  Text txtTimer3;
    /// <summary>
    /// Seconds left on each cooldown. Starting at 10 means all three buttons unlock 10 seconds
    /// after the scene loads, and a successful show resets the matching value to 300.
    /// </summary>
    private float second = 10;
    private float second2 = 10;
    private float second3 = 10;
    // Start is called before the first frame update
    void Start()
    {
        message = GetComponent<MessageUI>();
        // Registering before Initialize routes the SDK's ready, start, error and finish events to
        // this component from the first one on.
        Advertisement.AddListener(this);
        Advertisement.Initialize(gameID);
        // Loads the rewarded placement at start so it may already be ready the first time a
        // cooldown ends.
        Advertisement.Load("Rewarded_Android");
        ShowBanner();
    }

    // Update is called once per frame
    void Update()
    {
        // Each timer decrements and redraws only its own field and label, so the three run
        // independently.
        Timer();  
        Timer2();  
        Timer3();  
    }

   
    /// <summary>
    /// Counts second down by the frame time and formats it as minutes:seconds, turning the label
    /// red in the last 4 seconds; at zero the label switches to a ready prompt. Example: second =
    /// 75.4 gives (int)75.4 = 75, so 75 / 60 = 1 and 75 % 60 = 15, drawn as 01:15; second = 3.7
    /// takes the under-a-minute branch and is drawn red as 00:03.
    /// </summary>
    private void Timer()
    {
        if (second>0)
        {
            // This can overshoot below zero by up to one frame; the next frame's else branch
            // handles it, and ShowRewarded treats any value <= 0 as ready.
            second -= Time.deltaTime;

            if (second/60<1)
            {
                if (second<4)
                {
                    txtTimer.color = Color.red;
                }
                // The cast applies before %, so the fraction is dropped first and the whole
                // seconds are then wrapped to 0–59.
                txtTimer.text = string.Format("广告还有："+"00" + ":{0:d2}加载完毕", (int)second%60);
            }
            else
            {
                txtTimer.text = string.Format("广告还有："+"{0:d2}" + ":{1:d2}加载完毕", (int)second / 60,(int)second%60);
            }
        }
        else
        {
            txtTimer.text = "看广告单抽装备";
            txtTimer.color = Color.red;
        }
    }
    /// <summary>
    /// Same countdown as Timer, driving second2 and txtTimer2 with its own ready prompt.
    /// </summary>
    private void Timer2()
    {
        if (second2 > 0)
        {
            second2 -= Time.deltaTime;

            if (second2 / 60 < 1)
            {
                if (second2 < 4)
                {
                    txtTimer2.color = Color.red;
                }
                txtTimer2.text = string.Format("广告还有：" + "00" + ":{0:d2}加载完毕", (int)second2 % 60);
            }
            else
            {
                txtTimer2.text = string.Format("广告还有：" + "{0:d2}" + ":{1:d2}加载完毕", (int)second2 / 60, (int)second2 % 60);
            }
        }
        else
        {
            txtTimer2.text = "看广告单抽法宝";
            txtTimer2.color = Color.red;
        }
    }
    /// <summary>
    /// Same countdown again, for second3 and txtTimer3.
    /// </summary>
    private void Timer3()
    {
        if (second3 > 0)
        {
            second3 -= Time.deltaTime;

            if (second3 / 60 < 1)
            {
                if (second3 < 4)
                {
                    txtTimer3.color = Color.red;
                }
                txtTimer3.text = string.Format("广告还有：" + "00" + ":{0:d2}加载完毕", (int)second3 % 60);
            }
            else
            {
                txtTimer3.text = string.Format("广告还有：" + "{0:d2}" + ":{1:d2}加载完毕", (int)second3 / 60, (int)second3 % 60);
            }
        }
        else
        {
            txtTimer3.text = "看广告单抽技能";
            txtTimer3.color = Color.red;
        }
    }
    /// <summary>
    /// Shows the banner once "Banner_Android" is ready, and schedules a retry while it is not.
    /// </summary>
    public void ShowBanner()
    {
        // There is no attempt limit: while the banner is not ready, each call schedules another
        // check one second later through TryShowBanner.
        if (!Advertisement.IsReady("Banner_Android"))
        {//如果广告没有准备就绪
            StartCoroutine(TryShowBanner());
        }
        else
        {
            Advertisement.Banner.Show("Banner_Android");
        }
    }

    /// <summary>
    /// Waits one second and calls ShowBanner again, which either shows the banner or starts a new
    /// coroutine. The two methods form a one-second polling loop that ends once the banner
    /// placement is ready.
    /// </summary>
    System.Collections.IEnumerator TryShowBanner()
    {
        yield return new WaitForSeconds(1);//等待1秒进行再次广告请求
        ShowBanner();
    }

    public void HideBanner()
    {
        // The false argument hides the banner without destroying it.
        Advertisement.Banner.Hide(false);//隐藏banner
    }

    /// <summary>
    /// Shows the interstitial only when it is ready and does nothing otherwise. Its finish event
    /// grants no reward because OnUnityAdsDidFinish checks for the rewarded placement.
    /// </summary>
    public void ShowInterstitial()
    {
        if (Advertisement.IsReady("Interstitial_Android"))
        {
            Advertisement.Show("Interstitial_Android");
        }
    }

 
    /// <summary>
    /// Rewarded ad with no cooldown: stores the callback, shows the ad if it is ready, and
    /// otherwise tells the player to wait.
    /// </summary>
    public void ShowRewardedSign(RewardDelegate method)
    {
        rewardMethod = method;
        if (Advertisement.IsReady("Rewarded_Android"))
        {
            Advertisement.Show("Rewarded_Android");
            // Requests the next rewarded ad right after starting this one, so the placement is
            // loading again for the next call.
            Advertisement.Load("Rewarded_Android");
        }
        else
        {
            message.ShowMessage("广告还没有准备好，请稍等");
        }

    }

    //显示激励视频
    public void ShowRewarded(RewardDelegate method)
    {
        // The callback is stored before any check, so even a refused request replaces the one kept
        // for the next finish event.
        rewardMethod = method;
        // Any value <= 0 counts as off cooldown, including the small negative left by the last
        // frame.
        if (second<=0)
        {
            if (Advertisement.IsReady("Rewarded_Android"))
            {
                Advertisement.Show("Rewarded_Android");
                Advertisement.Load("Rewarded_Android");
                // Starts a 300-second (5:00) cooldown for this button only; second2 and second3
                // are untouched.
                second = 300;
            }
            else
            {
                message.ShowMessage("广告还没有准备好，请稍等");
            }
        }
        else
        {
            message.ShowMessage("广告正在冷却中，请稍等");
        }

    }
    /// <summary>
    /// Same as ShowRewarded, but gated by second2.
    /// </summary>
    public void ShowRewarded2(RewardDelegate method)
    {
        rewardMethod = method;
        if (second2 <= 0)
        {
            if (Advertisement.IsReady("Rewarded_Android"))
            {
                Advertisement.Show("Rewarded_Android");
                Advertisement.Load("Rewarded_Android");
                second2 = 300;
            }
            else
            {
                message.ShowMessage("广告还没有准备好，请稍等");
            }
        }
        else
        {
            message.ShowMessage("广告正在冷却中，请稍等");
        }

    }
    /// <summary>
    /// Same as ShowRewarded, but gated by second3.
    /// </summary>
    public void ShowRewarded3(RewardDelegate method)
    {
        rewardMethod = method;
        if (second3 <= 0)
        {
            if (Advertisement.IsReady("Rewarded_Android"))
            {
                Advertisement.Show("Rewarded_Android");
                Advertisement.Load("Rewarded_Android");
                second3 = 300;
            }
            else
            {
                message.ShowMessage("广告还没有准备好，请稍等");
            }
        }
        else
        {
            message.ShowMessage("广告正在冷却中，请稍等");
        }

    }
    /// <summary>
    /// Like ShowRewardedSign, this shows the rewarded ad whenever it is ready, with no cooldown
    /// check.
    /// </summary>
    public void ShowRewarded4(RewardDelegate method)
    {
        rewardMethod = method;
        if (Advertisement.IsReady("Rewarded_Android"))
        {
            Advertisement.Show("Rewarded_Android");
            Advertisement.Load("Rewarded_Android");
        }
        else
        {
            message.ShowMessage("广告还没有准备好，请稍等");
        }

    }
    #region 广告状态监听
    /// <summary>
    /// 以下四个广告状态监听函数均为接口继承函数
    /// </summary>
    /// <param name="placementId">广告ID</param>
    public void OnUnityAdsReady(string placementId)
    {
    }
    public void OnUnityAdsDidError(string message)
    {
    }
    public void OnUnityAdsDidStart(string placementId)
    {
    }
    /// <summary>
    /// 当激励视频观看完毕时调用奖励方法
    /// 其余情况下不发放奖励
    /// </summary>
    /// <param name="placementId">广告ID</param>
    /// <param name="showResult">观看的结果（Failed，Skipped，Finished）</param>
    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        // Skipped and Failed results, and any other placement such as the interstitial, grant
        // nothing. A Finished rewarded ad runs the callback stored by the last ShowRewarded* or
        // ShowRewardedSign call.
        if (placementId == "Rewarded_Android" && showResult == ShowResult.Finished)
        {
            rewardMethod();
        }
    }
    #endregion
}

/*
 * Connects reward buttons to the ad manager. Each public RewardCoins* method either grants its
 * reward at once when ads are turned off, or hands the matching reward method to an AdsDemo entry
 * point so it runs only after a finished rewarded ad. Draw rewards go to ChouJiangManager and the
 * offline reward to OfflineMgr, each looked up on this GameObject in Start.
 */
using UnityEngine;

public class AdsReward : MonoBehaviour
{
    public AdsDemo adManager;
    ChouJiangManager choujiang;
    public int coins;

    private PlayerState player;
    private OfflineMgr offline;
    private AnnouncementManager AnnoAds;
    private MessageUI message;
    void Start()
    {
        player = GetComponent<PlayerState>();
        choujiang = GetComponent<ChouJiangManager>();
        offline = GetComponent<OfflineMgr>();
        AnnoAds = GetComponent<AnnouncementManager>();
        message = GetComponent<MessageUI>();
    }

    public void RewardCoins()
    {
        // IsAds is compared as a string, so only the exact text False skips the ad; this direct
        // path also bypasses the AdsDemo cooldown.
        if (AnnoAds.IsAds=="False")
        {
            message.ShowMessage("已去除广告,直接获得奖励");
            ZhuangBeiChou();
        }
        else
        {
            adManager.ShowRewarded(ZhuangBeiChou);
        }
    }
    public void RewardCoins2()
    {
        if (AnnoAds.IsAds == "False")
        {
            message.ShowMessage("已去除广告,直接获得奖励");
            FaBaoChou();
        }
        else
        {
            adManager.ShowRewarded2(FaBaoChou);
        }
    }
    public void RewardCoins3()
    {
        if (AnnoAds.IsAds == "False")
        {
            message.ShowMessage("已去除广告,直接获得奖励");
            SkillChou();
        }
        else
        {
            adManager.ShowRewarded3(SkillChou);
        }
    }
    public void RewardCoin4()
    {
        if (AnnoAds.IsAds == "False")
        {
            message.ShowMessage("已去除广告,直接获得奖励");
            GetOfflineRewards();
        }
        else
        {
            adManager.ShowRewarded4(GetOfflineRewards);
        }
    }
    void ZhuangBeiChou()
    {
        choujiang.ZhuangbeiVideo();
    }
    void FaBaoChou()
    {
        choujiang.FaBaoVideo();
    }
    void SkillChou()
    {
        choujiang.SkillVideo();
    }
    void GetOfflineRewards()
    {
       offline.OnClickVideosRewards();
    }
}

/*
 * Saves the quit moment as UTC ticks in PlayerPrefs, and on Start turns the seconds since then
 * into offlineXiuWei at PlayerState.XiuweiSpeed per second and shows it. OnClickVideosRewards adds
 * the amount to XiuWei, shows a message and zeroes it. PlayerState and MessageUI must sit on the
 * same object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offline earnings: the seconds since the last quit times XiuweiSpeed, paid out after the
/// rewarded ad.
/// </summary>
public class OfflineMgr : MonoBehaviour
{
    public const string QuitTimePrefs = "QuitTime";  //退出时间保存

    public Text offlineText;
    public int offlineXiuWei;  //待领取的离线修为

    private PlayerState player;
    private MessageUI message;

    void Start()
    {
        player = GetComponent<PlayerState>();
        message = GetComponent<MessageUI>();
        string quitTime = PlayerPrefs.GetString(QuitTimePrefs, "");
        if (quitTime != "")
        {
            double seconds = (DateTime.UtcNow - new DateTime(long.Parse(quitTime), DateTimeKind.Utc)).TotalSeconds;
            // The cast applies before the multiply: 90.7 seconds at speed 2 gives 90 × 2 = 180,
            // and a clock behind the saved time gives 0.
            offlineXiuWei = (int)Math.Max(0, seconds) * player.XiuweiSpeed;
        }
        RefreshInfo();
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.SetString(QuitTimePrefs, DateTime.UtcNow.Ticks.ToString());
    }

    public void OnClickVideosRewards()
    {
        player.XiuWei += offlineXiuWei;
        message.ShowMessage("获得离线修为" + offlineXiuWei);
        offlineXiuWei = 0;
        RefreshInfo();
    }

    void RefreshInfo()
    {
        offlineText.text = "离线修为：" + offlineXiuWei;
    }
}

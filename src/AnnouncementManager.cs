/*
 * Downloads a text value once at start and stores it in IsAds for other components to read.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

public class AnnouncementManager : MonoBehaviour
{
    /// <summary> 公告的网络地址 </summary>
    string networkURL = "http://www.announcements.example/IsAds.html";

    /// <summary> 获取公告的回调 </summary>
    [HideInInspector]
    public string IsAds;

    /// <summary> 初始化的时候请求网络地址获取公告的网络地址</summary>
    IEnumerator Start()
    {
        WWW www = new WWW(networkURL);
        // Start pauses here until the request finishes, and only then is the response text copied
        // into IsAds.
        yield return www;
        IsAds = www.text;
        Debug.Log(IsAds);
    }
}

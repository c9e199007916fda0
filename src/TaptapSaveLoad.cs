/*
 * Uploads two local save files to TapTap cloud saves and downloads them back, allowing each
 * direction once per calendar day. Start reads the current time over the network and loads the
 * last upload and download dates from PlayerPrefs. The click handlers compare those dates with
 * today. Downloads run as coroutines that overwrite the files in persistentDataPath and then call
 * CallAction. CallAction records the date and tells DataSave to reload.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using TapTap.Bootstrap;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class TaptapSaveLoad : MonoBehaviour
{
    #region 声明区
    byte[] results;//用于存放文件
    /// <summary>
    /// Parameterless callback used by the download chain. The generic delegates below share its
    /// name and differ only by the number of type parameters.
    /// </summary>
    public delegate void CallBack();//创建一个委托类型
    private string ntpUrl = "https://time.weather.gov.hk/cgi-bin/time5a.pr?a=1";
    public Text saveTimeText;//下载下来的时间展示
    public delegate void CallBack<in T>(T arg);
    public delegate void CallBack<in T, in X>(T arg1, X arg2);
    public delegate void CallBack<in T, in X, in Y>(T arg1, X arg2, Y arg3);
    public delegate void CallBack<in T, in X, in Y, in Z>(T arg1, X arg2, Y arg3, Z arg4);

    public GameObject updatePanel;//上传板块的gameobject，用于关闭
    public GameObject downloadPanel;//下载板块的gameobject，用于关闭

    /// <summary>
    /// PlayerPrefs keys holding the last upload and download dates as DateTime.ToString text, which
    /// Start parses back.
    /// </summary>
    public const string UpdateDataPrefs = "UpdateData";//上传日期保存
    public const string DownloadDataPrefs = "DownloadData";//下载日期保存


    /// <summary>
    /// Set only by Start from the network time. It stays DateTime.MinValue until that request
    /// returns.
    /// </summary>
    public System.DateTime today;//存放今日日期
    public System.DateTime updateData;//更新日期保存
    public System.DateTime downloadData;//下载日期保存

    private MessageUI message;//文字提示的ui界面
    #endregion

    #region 系统函数
    private void Awake()
    {
        message = GetComponent<MessageUI>();
    }
    IEnumerator Start()
    {
        // Waits for the time request. The response text after its first two characters is read as
        // milliseconds since the Unix epoch.
        WWW www = new WWW(ntpUrl);
        yield return www;
        string sTime = www.text.Substring(2);
        System.TimeZone currentTimeZone = System.TimeZone.CurrentTimeZone;
        // The epoch is converted with the local time zone before the milliseconds are added, so dt
        // is local time. Rebuilding today from its fields afterwards drops the milliseconds.
        System.DateTime dt = currentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddMilliseconds(System.Convert.ToDouble(sTime));
        //当天日期
        today = System.DateTime.Parse(dt.Year + "-" + dt.Month + "-" + dt.Day + " " + dt.Hour + ":" + dt.Minute + ":" + dt.Second);
        //上传日期对比
        updateData = System.DateTime.Parse(PlayerPrefs.GetString(UpdateDataPrefs, System.DateTime.MinValue.ToString()));
        //下载日期对比
        downloadData = System.DateTime.Parse(PlayerPrefs.GetString(DownloadDataPrefs, System.DateTime.MinValue.ToString()));
    }
    #endregion

    #region 判断同一天函数
    //判断是否是同一天
    bool IsOneDay(System.DateTime t1, System.DateTime t2)
    {
        // Compares calendar fields only, so 23:59 and 00:01 the next day count as different days,
        // while two MinValue dates count as the same day.
        return (t1.Year == t2.Year && t1.Month == t2.Month && t1.Day == t2.Day);
    }
    #endregion

    #region 上传相关函数区
    //点击上传按钮
    public void OnClickSaveGames()
    {
        // Until Start finishes, both today and updateData are DateTime.MinValue, so this reports
        // an upload already made today.
        if (IsOneDay(updateData, today) == false)//如果不是同一天进入
        {
            // Save records the date once both files are uploaded.
            Save();
        }
        else
        {
            message.ShowMessage("今天已经上传过云存档，无法再次上传");
        }
    }

    //保存游戏存档
    public async void Save()
    {
        //数据的存档路径
        string gameFile1 = Path.Combine(Application.persistentDataPath, "PlayerData.dragon");
        // The download side writes files under these same names, so the names here and in
        // LoadGames must agree.
        string gameFile2 = Path.Combine(Application.persistentDataPath, "BeiBaoInfo.dragon");
        //创建存档

        TapGameSave gameSave1 = new TapGameSave
        {
            //存档名称
            Name = "PlayerData.dragon",
            //存档描述
            Summary = "description",
            //存档修改时间
            ModifiedAt = System.DateTime.Now.ToLocalTime(),
            //游玩时长，单位：秒
            PlayedTime = 60000,
            //进度
            ProgressValue = 100,
            //本地存档文件路径
            GameFilePath = gameFile1

        };
        // PlayedTime and ProgressValue are fixed numbers, not taken from the play state.
        TapGameSave gameSave2 = new TapGameSave
        {
            //存档名称
            Name = "BeiBaoInfo.dragon",
            //存档描述
            Summary = "description",
            //存档修改时间
            ModifiedAt = System.DateTime.Now.ToLocalTime(),
            //游玩时长，单位：秒
            PlayedTime = 60000,
            //进度
            ProgressValue = 100,
            //本地存档文件路径
            GameFilePath = gameFile2

        };

        //开始保存
        await gameSave1.Save();
        // The uploads run one after another. If either throws, the date is not stored and the
        // panel stays open, so the player can retry the same day.
        await gameSave2.Save();
        // The day counts as used only after both uploads complete.
        updateData = today;
        //保存日期
        PlayerPrefs.SetString(UpdateDataPrefs, today.ToString());

        // GetCurrentSaves is async void, so the panel closes before the save time text updates.
        GetCurrentSaves();
        //关闭板块
        updatePanel.SetActive(false);
    }
    #endregion

    #region 下载相关函数区
    //获取当前存档
    public async void GetCurrentSaves()
    {
        // Each save overwrites saveTimeText, so the text ends with the modified time of the last
        // save in the returned order. An empty collection leaves the text unchanged.
        ReadOnlyCollection<TapGameSave> tapGameSaves = await TapGameSave.GetCurrentUserGameSaves();
        foreach (TapGameSave tapGameSave in tapGameSaves)
        {
            var summary = tapGameSave.Summary;
            var modifiedAt = tapGameSave.ModifiedAt;
            var playedTime = tapGameSave.PlayedTime;
            var progressValue = tapGameSave.ProgressValue;
            var gameFile = tapGameSave.GameFile;
            saveTimeText.text = modifiedAt.ToString();
            var gameFileUrl = gameFile.Url;
        }
    }
    //点击下载按钮
    public void OnClickLoadGames()
    {
        // Before Start completes, today and downloadData are both MinValue, so the button is
        // refused.
        if (IsOneDay(downloadData, today) == false)//如果不是同一天进入
        {
            // The day is used up only when a file arrives; see CallAction.
            LoadGames();
        }
        else
        {
            message.ShowMessage("今天已经下载过云存档，无法再次下载");
        }




    }

    //下载游戏存档
    public async void LoadGames()
    {
        ReadOnlyCollection<TapGameSave> tapGameSaves = await TapGameSave.GetCurrentUserGameSaves();

        // The last save in the list is written as BeiBaoInfo.dragon and the one before it as
        // PlayerData.dragon. With fewer than two saves, indexing the collection throws.
        LoadAssetsForServer(tapGameSaves[tapGameSaves.Count - 1].GameFile.Url, "BeiBaoInfo.dragon", CallAction);
        print(tapGameSaves[tapGameSaves.Count - 1].GameFile.Url);
        // The two downloads run concurrently, and each calls CallAction on success. So
        // LoadFromJson runs once per file, and the first time only one file may have been
        // replaced.
        LoadAssetsForServer(tapGameSaves[tapGameSaves.Count - 2].GameFile.Url, "PlayerData.dragon", CallAction);

        //关闭板块
        downloadPanel.SetActive(false);
    }
    #endregion

    #region 回调函数：
    //回调,用于判断下载方法是否执行完毕,执行完毕会执行这里的方法
    private void CallAction()
    {
        print("下载完成");
        // Runs for each file that downloads successfully. If both downloads fail, the date is not
        // stored and the day stays available.
        downloadData = today;
        //保存日期
        PlayerPrefs.SetString(DownloadDataPrefs, today.ToString());
        //下载完成后读取存档
        GetComponent<DataSave>().LoadFromJson();
    }
    #endregion

    #region 下载协程
    /// <summary>
    /// Coroutine half of the download. It waits for the request, and on success deletes the old
    /// file and passes the bytes to SaveFile, which then invokes action.
    /// </summary>
    private System.Collections.IEnumerator LoadAssetsForServer(UnityWebRequest unityWebRequest, string fileName, CallBack action)
    {
        yield return unityWebRequest.SendWebRequest();
        // A network error or an HTTP error status leaves the local file as it is.
        if (unityWebRequest.isNetworkError || unityWebRequest.isHttpError)
        {
            Debug.Log(string.Format("Download Error:{0}", unityWebRequest.error));
        }
        else
        {
            if (unityWebRequest.isDone)
            {
                byte[] data = unityWebRequest.downloadHandler.data;
                string path = Application.persistentDataPath;
                //删除原来的存档
                File.Delete(Path.Combine(path, fileName));
                SaveFile(data, path, fileName, action);//调用保存
            }

        }
        // The request is disposed on both branches once its result has been handled.
        unityWebRequest.Dispose();
    }
    #endregion

    #region 核心的下载函数
    /// <summary>
    /// Builds a GET request and starts the coroutine overload, returning before the download
    /// finishes.
    /// </summary>
    public void LoadAssetsForServer(string uri, string fileName, CallBack action)
    {
        var www = UnityWebRequest.Get(uri);//创建一个网络请求，使用get方法
        StartCoroutine(LoadAssetsForServer(www, fileName, action));//开启协程下载
    }
    #endregion

    #region 保持文件的方法

    //保存数据文件，把数据写入到本地,并且执行回调
    public void SaveFile(byte[] res, string savePath, string fileUrl, CallBack action)
    {
        // File.Exists is false for a directory, so CreateDirectory is called each time. It returns
        // without error when the directory already exists.
        if (!File.Exists(savePath))
        {
            Directory.CreateDirectory(savePath);
        }
        // FileInfo.Create overwrites any existing file of that name with the new bytes.
        using (var fs = new FileInfo(savePath + "/" + fileUrl).Create())
        {
            fs.Write(res, 0, res.Length);
            fs.Close();
            fs.Dispose();
            // action runs after the stream is closed, so the file is complete on disk before
            // DataSave reads it.
            action();//回调,用于判断方法是否执行完毕
        }

    }
    #endregion
}

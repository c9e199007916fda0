using LeanCloud.Storage;
using Plugins.AntiAddictionUIKit;
using TapTap.Bootstrap;
using TapTap.Common;
using TapTap.Login;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Sets up TapTap, shows the login state and starts the anti-addiction check, whose callbacks
/// switch the login and start buttons and the cloud-save panel.
/// </summary>
public class TaptapManager : MonoBehaviour
{
    public Text loginText;
    public GameObject taptapButton;
    public GameObject beginGameButton;
    public GameObject cloudSave;
    // Start is called before the first frame update
    void Start()
    {
        TapConfig config = new TapConfig.Builder()
          .ClientID("YOUR_CLIENT_ID")
          .ClientToken("YOUR_CLIENT_TOKEN")
          .ServerURL("https://api.game.example")
          .RegionType(RegionType.CN)
          .ConfigBuilder();

        TapBootstrap.Init(config);
        // Neither call is awaited, so both run concurrently after Init.
        ChectLoginState();//更新状态
        FangChenMi();//启用防沉迷系统
    }

    // Update is called once per frame
    void Update()
    {

    }
    public async void LoginTaptapAsync()
    {
        try
        {
            TDSUser user = await TDSUser.LoginWithTapTap();
            Debug.Log(string.Format("login sucess:{0}", user));

            string objectId = user.ObjectId;
            var nickname = user["nickname"];
            var avatar = user["avatar"];
        }
        catch (System.Exception ex)
        {
            if (ex is TapException e)
            {
                Debug.Log(string.Format("encounter exception:{0} message:{1}", e.code, e.message));
                // This code is treated as a cancelled login; every other TapException is only
                // logged.
                if (e.code == 80002)
                {
                    Debug.Log("登录取消");
                }
            }
        }

        // Runs even after a failed or cancelled login, when there may be no current user.
        FangChenMi();//启用防沉迷系统
    }
    public async void GetUserInfomation()
    {
        var profile = await TapLogin.FetchProfile();
        Debug.Log("profile: " + profile.ToJson());
    }

    public async void ChectLoginState()
    {
        //判断是否登录
        TDSUser currentUser = await TDSUser.GetCurrent();

        // Only the logged-out state is set here; the logged-in UI waits for SucceedFangChenMi.
        if (currentUser == null)
        {
            Debug.Log("当前未登录");
            loginText.text = "---未登录---";
            beginGameButton.SetActive(false);
            taptapButton.SetActive(true);
            cloudSave.SetActive(false);
        }
    }

    private async void FangChenMi()//防沉迷系统的所有代码
    {
        TDSUser currentUser = await TDSUser.GetCurrent();
        const bool IsCNFlag = true;

        // With no current user there is nobody to check, and the logged-out state stays on screen.
        if (currentUser == null)
        {
            return;
        }
        var userIdentifier = currentUser.ObjectId;
        Debug.Log("userIdentifier1:" + userIdentifier);
        AntiAddictionUIKit.Startup(IsCNFlag, userIdentifier);
    }
    //防沉迷进入游戏失败的函数
    public void FiledFangChenMi()
    {
        loginText.text = "---未登录---";
        beginGameButton.SetActive(false);
        taptapButton.SetActive(true);
        cloudSave.SetActive(false);
    }
    //防沉迷进入游戏成功的函数
    public void SucceedFangChenMi()
    {
        loginText.text = "---已登录---";
        taptapButton.SetActive(false);
        beginGameButton.SetActive(true);
        cloudSave.SetActive(true);
    }

    //退出登录
    public async void ExitUser()
    {
        //先退出登录，即退出账号
        await TDSUser.Logout();
        //更新状态
        ChectLoginState();
    }
}

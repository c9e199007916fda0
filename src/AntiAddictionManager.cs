/*
 * Runs the anti-addiction check when the component starts. Start first fetches the TaptapManager
 * and MessageUI components from the same GameObject, and then Int passes the settings below and a
 * result callback to AntiAddictionUIKit.Init. On code 500 the callback enters the game, reports
 * success to TaptapManager and shows a confirmation. On code 9002 it shows a prompt and reports
 * failure. Any other code is ignored.
 */
using System;
using Plugins.AntiAddictionUIKit;
using UnityEngine;

public class AntiAddictionManager : MonoBehaviour
{
    /// <summary> apikey </summary>
    string gameIdentifier = "YOUR_TAPTAP_CLIENT_ID";
    /// <summary> 是否开启时长限制 </summary>
    bool useTimeLimit = true;

    /// <summary>
    /// 是否开启支付限制
    /// </summary>
    private bool usePaymentLimit = false;

    /// <summary> 提供 TapTap 账号中心功能的登录组件 </summary>
    bool showSwitchAccount = false;

    private TaptapManager taptapManager;

    private MessageUI message;

    private void Start()
    {
        // Both components must be on this GameObject, because the callback calls them without a
        // null check.
        taptapManager = GetComponent<TaptapManager>();
        message = GetComponent<MessageUI>();
        Int(); //初始化
    }

    public void Int()
    {
        AntiAddictionUIKit.Init(gameIdentifier, useTimeLimit, usePaymentLimit, showSwitchAccount,
            (antiAddictionCallbackData =>
            {
                int code = antiAddictionCallbackData.code;

                String extras = antiAddictionCallbackData.extras;

                if (code == 500)
                {
                    //以下是游戏已经判断未成年转入可游玩时长的逻辑,
                    AntiAddictionUIKit.EnterGame();
                    taptapManager.SucceedFangChenMi();
                    Debug.Log("玩家登录后判断当前玩家可以进行游戏");
                    message.ShowMessage("已进行防沉迷验证");
                }

                if (code == 9002)
                {
                    message.ShowMessage("未进行防沉迷验证，请进行防沉迷验证");
                    taptapManager.FiledFangChenMi();
                }
            }), ((exception) =>
            {
                //AntiAddictionUIKit提供catch exception的入口
            }));
    }
}

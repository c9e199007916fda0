/*
 * Sends the current level to a cloud leaderboard statistic and shows the top entries in two
 * parallel text arrays. Start takes GameCore and PlayerState from this GameObject and then fires
 * SubmitResults and GetPlace. Both are async void, so Start waits for neither of them. The list
 * that is read back may not include the value that was just sent.
 */
using LeanCloud.Storage;
using System.Collections.Generic;
using TapTap.Bootstrap;
using UnityEngine;
using UnityEngine.UI;

public class RankingList : MonoBehaviour
{
    GameCore gamecore;
    PlayerState player;

    public Text[] itemNameText;
    public Text[] itemCurrentEnemyText;
    // Start is called before the first frame update

    double time;
    void Start()
    {
        gamecore = GetComponent<GameCore>();
        player = GetComponent<PlayerState>();
        //正在挑战的值通过排行榜传到云端
        SubmitResults();
        //得到正在挑战值的排行榜
        GetPlace();
    }

    // Update is called once per frame
    void Update()
    {
    }

    //正在挑战的值通过排行榜传到云端
    public async void SubmitResults()
    {
        TDSUser user = await TDSUser.GetCurrent();//得到当前用户
        // The statistic key must match the name passed to CreateWithoutData in GetPlace, or the
        // board that is read back is a different one.
        var statistics = new Dictionary<string, double>
        {
            {"currentEnemy2",gamecore.currentLevel}
        };

        await LCLeaderboard.UpdateStatistics(user, statistics);//传到排行榜的情况
    }
    //得到正在挑战值的排行榜
    public async void GetPlace()
    {
        var user = await TDSUser.GetCurrent();//得到当前用户
        var leaderboard = LCLeaderboard.CreateWithoutData("currentEnemy2");
        var place = -1;//用户位置
        var skip = 0;//跳过记录数
        var limit = 10;//每页结果数
        var includeUser = new List<string> { "username" };//是否包含用户

        // With skip 0 and limit 10, the query asks for at most ten results from the start of the
        // board. includeUser asks for the username so that User.Username can be read below.
        var rankings = await leaderboard.GetResults(place, skip, limit, includeUser);//得到结果
        // Result i goes to itemNameText[i] and itemCurrentEnemyText[i], so both arrays need at
        // least as many slots as results returned.
        for (var i = 0; i < rankings.Count; i++)//输出结果
        {
            itemNameText[i].text = rankings[i].User.Username;
            itemCurrentEnemyText[i].text = rankings[i].Value.ToString();
        }

    }

}

/*
 * Drives the game through scripted commands and checks the account flow: the opening screen,
 * signing in and out with the anti-addiction check, a sign-in kept across Restart, naming a new
 * player after the intro, and the leaderboard order. Each test sends Do commands (ticks of game
 * seconds, clicks on named script methods, typing into a field) and then reads scene texts,
 * whether objects are shown, the last message, the log or static state. Commands run in the order
 * given, so each assertion sees the effect of every command before it.
 */
using System.Linq;
using Plugins.AntiAddictionUIKit;
using TapTap.Bootstrap;
using Xunit;

public class AccountTests : GameTest
{
    public AccountTests(WebStandIn web) : base(web)
    {
    }

    [Fact]
    public void StartShowsTheFirstBossThePlayerAndTheAdTimers()
    {
        Do("tick 1");
        Assert.Equal("狌狌", Text("EnemyName"));
        Assert.Equal("300/300", Text("EnemyHP"));
        Assert.Equal("【当前第1关】", Text("Level"));
        Assert.Equal("练气期1阶", Text("Realm"));
        Assert.Equal("生命值：200/200", Text("PlayerHP"));
        Assert.Equal("攻击力：20", Text("PlayerAttack"));
        // After one second the first ad timer shows eight seconds left.
        Assert.Equal("广告还有：00:08加载完毕", Text("AdTimer1"));
        // Nine more seconds make ten in all, past the eight that were left, so the timer gives way
        // to the ad-ready label.
        Do("tick 9");
        Assert.Equal("看广告单抽装备", Text("AdTimer1"));
    }

    [Fact]
    public void SignInPassesTheAntiAddictionCheckAndSignOutShowsTheLoginButton()
    {
        Assert.Equal("---未登录---", Text("LoginText"));
        Assert.False(Shown("BeginGameButton"));
        Assert.False(Shown("CloudSave"));
        Assert.False(Logged("at TaptapManager.FangChenMi"));

        // Signing in and reading the user's details are two separate clicks; the checks below need
        // both.
        Do("click TaptapManager.LoginTaptapAsync", "click TaptapManager.GetUserInfomation");
        Assert.Equal("---已登录---", Text("LoginText"));
        Assert.True(Shown("BeginGameButton"));
        Assert.True(Shown("CloudSave"));
        Assert.False(Shown("TapTapButton"));
        Assert.Equal("已进行防沉迷验证", Message);
        Assert.True(AntiAddictionUIKit.entered);
        // The nickname is read from the current user, so the logged profile must start with that
        // same name.
        var nickname = TDSUser.GetCurrent().Result["nickname"];
        Assert.True(Logged("profile: {\"name\":\"" + nickname + "\""));

        Do("click TaptapManager.ExitUser");
        Assert.Equal("---未登录---", Text("LoginText"));
        Assert.False(Shown("BeginGameButton"));
        Assert.True(Shown("TapTapButton"));
        Assert.False(Shown("CloudSave"));
        Assert.Null(TDSUser.GetCurrent().Result);
    }

    [Fact]
    public void SignInIsKeptAcrossARestart()
    {
        Do("click TaptapManager.LoginTaptapAsync");
        Restart();
        Do("tick 0.1");
        Assert.Equal("---已登录---", Text("LoginText"));
    }

    [Fact]
    public void ANewPlayerNamesThemselvesAfterTheIntro()
    {
        Do("click TaptapManager.LoginTaptapAsync");
        Assert.True(Shown("BeginPanel"));
        // By 19 seconds the intro has finished printing its full text, but the name field is not
        // shown yet.
        Do("tick 19");
        Assert.False(Shown("UserName"));
        Assert.False(Scene.Find("IntroText").GetComponent<MyTextChar>().isPrint);
        Assert.Equal("天地灵气复苏，系统降临。少年，踏上你的修仙之路吧！", Text("IntroText"));
        // Another 1.1 seconds, 20.1 in all, brings up the name field and the enter button.
        Do("tick 1.1");
        Assert.True(Shown("UserName"));
        Assert.True(Shown("EnterButton"));

        Do("type UserName 李逍遥", "click BeginGamesManager.OnClickBeginGame");
        Assert.False(Shown("BeginPanel"));
        Assert.Equal("李逍遥", Player.Name);
        Assert.Equal("李逍遥", TDSUser.GetCurrent().Result.Username);
    }

    [Fact]
    public void NamingRefusesAnEmptyNameAndOneWithAStar()
    {
        // Waiting 21 seconds shows the name field; clicking without typing gives the empty-name
        // message.
        Do("tick 21", "click BeginGamesManager.OnClickBeginGame");
        Assert.Equal("请输入名称", Message);
        Do("type UserName 李*", "click BeginGamesManager.OnClickBeginGame");
        Assert.Equal("检测到敏感词，请重新命名！", Message);
        Assert.True(Shown("BeginPanel"));
        // Both refusals leave the player's name empty and the begin panel open.
        Assert.Equal("", Player.Name);
    }

    [Fact]
    public void TheLeaderboardListsPlayersByLevelHighestFirst()
    {
        Do("click TaptapManager.LoginTaptapAsync", "tick 21", "type UserName 甲", "click BeginGamesManager.OnClickBeginGame");
        // The level is set directly, so the submitted score is 3 without playing through the
        // levels.
        Get<GameCore>().currentLevel = 3;
        Do("click RankingList.SubmitResults", "click RankingList.GetPlace");
        Assert.Equal("甲", Text("RankName0"));
        Assert.Equal("3", Text("RankLevel0"));

        // A second player on this device: a new account and a new game, which submits level 1 for
        // the first account at start, then its own level.
        Do("click DataSave.DeletePlayerSaves");
        // Saves are deleted before Restart, so the game starts again as for a new player.
        Restart();
        Do("click TaptapManager.ExitUser", "click TaptapManager.LoginTaptapAsync", "tick 21", "type UserName 乙",
            "click BeginGamesManager.OnClickBeginGame");
        Get<GameCore>().currentLevel = 7;
        Do("click RankingList.SubmitResults", "click RankingList.GetPlace");
        // The first player's 3 has been replaced by 1, so the order is 乙 at 7, then 甲 at 1, and
        // the third row stays blank with only two players listed.
        Assert.Equal(new[] { "乙", "甲", "" }, new[] { 0, 1, 2 }.Select(i => Text("RankName" + i)));
        Assert.Equal(new[] { "7", "1", "" }, new[] { 0, 1, 2 }.Select(i => Text("RankLevel" + i)));
    }
}

/*
 * Runs the first-launch naming step. The begin panel is shown only when no player save file exists
 * under persistentDataPath. Once 20 seconds have passed and infoText is no longer printing, the
 * name field and the enter button appear. OnClickBeginGame checks the name and, if it is accepted,
 * writes it to the current TDSUser and to PlayerState and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Debug = System.Diagnostics.Debug;

public class BeginGamesManager : MonoBehaviour
{
    public DataSave datasave;
    public GameObject beginPanel;

    public MyTextChar infoText;


    public InputField userName;
    public GameObject enterButton;
    MessageUI message;

    PlayerState player;

    private bool IsPrint;
    private double time;

    void Start()
    {
        message = GetComponent<MessageUI>();
        player = GetComponent<PlayerState>();
        if (!System.IO.File.Exists(Application.persistentDataPath + "/" + datasave.PLAYER_DATA_FILE_NAME))
        {
            beginPanel.SetActive(true);
        }
        else
        {
            beginPanel.SetActive(false);
        }
    }

    private void Update()
    {
        time += Time.deltaTime;
        // Both conditions are checked every frame, and once the controls are shown they stay
        // active.
        if (!infoText.isPrint && time >= 20)
        {
            userName.gameObject.SetActive(true);
            enterButton.SetActive(true);
        }
    }

    public void OnClickBeginGame()
    {
        EnterGames();
    }

    private void EnterGames()
    {
        if (userName.text != "")
        {
            // Any name that contains an asterisk is rejected.
            if (!userName.text.Contains("*"))
            {
                // GetPlayer is not awaited, so the panel is hidden before the user save completes.
                GetPlayer();
                beginPanel.SetActive(false);
            }
            else
            {
                message.ShowMessage("检测到敏感词，请重新命名！");
            }
        }
        else
        {
            message.ShowMessage("请输入名称");
        }
    }

    async void GetPlayer()
    {
        var user = await TapTap.Bootstrap.TDSUser.GetCurrent();

        user["username"] = userName.text;
        player.Name = userName.text;
        await user.Save();
    }
}

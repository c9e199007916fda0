/*
 * Rebuilds the player's derived stats every frame from base values plus bonuses from four
 * equipment slots and four treasure slots, and sells multiplier upgrades for lingShi. Update
 * writes MaxHP, Defan, Attack and CRIT from the temp values before ZhuangBeiShuXing refreshes
 * them. It also writes AttSpeed, System and CRATT before FaBaoShuXing refreshes theirs. So a slot
 * change shows one frame later. The three OnClick handlers raise zbnum, fbnum or skillnum and
 * double the matching cost. These values scale the bonuses and appear in the info texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemAddEnger : MonoBehaviour
{
    private PlayerState player;
    public Text zbInfoText;
    public Text fbInfoText;
    public Text skillInfoText;

    private MessageUI message;
    private GameCore gamecore;

    private ChangeEqument zbchange;
    private ChangeEqumentFB fbchange;

    /// <summary>
    /// Per-slot equipment stats cached by ZhuangBeiShuXing. Each row holds one stat for the slots
    /// playerzbJian, playerzbKuiJia, playerzbKuZi and playerzbXie, in that order.
    /// </summary>
    private double zbjianhp, zbkuihp, zbkuhp, zbxiehp;
    private double zbjiandef, zbkuidef, zbkudef, zbxiedef;
    private double zbjianatt, zbkuiatt, zbkuatt, zbxieatt;
    /// <summary>
    /// The crit fields are float, and their sum is multiplied by zbnum cast to float.
    /// </summary>
    private float zbjiancrit, zbkuicrit, zbkucrit, zbxiecrit;

    /// <summary>
    /// Per-slot treasure stats filled by FaBaoShuXing. fb1 to fb4 follow the same slot order as the
    /// equipment fields, read from ChangeEqumentFB.
    /// </summary>
    private double fb1attspeed, fb1system, fb1cratt, fb1crit;
    private double fb2attspeed, fb2system, fb2cratt, fb2crit;
    private double fb3attspeed, fb3system, fb3cratt, fb3crit;
    private double fb4attspeed, fb4system, fb4cratt, fb4crit;
    // Start is called before the first frame update
    void Start()
    {
        // All five components come from this same GameObject. Update uses them without null
        // checks, so each one must be present.
        player = GetComponent<PlayerState>();
        message = GetComponent<MessageUI>();
        gamecore = GetComponent<GameCore>();
        zbchange = GetComponent<ChangeEqument>();
        fbchange = GetComponent<ChangeEqumentFB>();
    }

    // Update is called once per frame
    void Update()
    {
        // These sums use temp values left over from the previous frame, because ZhuangBeiShuXing
        // only refreshes them a few lines below.
        player.MaxHP = player.baseHP + player.tempHP;//最大生命值
        player.Defan = player.basedef + player.tempDefan;//防御力值
        player.Attack = player.baseattack + player.tempAttack;//攻击力值
        // tempfbcrit is set by FaBaoShuXing, which runs later in this method, so the treasure
        // share of CRIT also lags one frame.
        player.CRIT = player.baseCRIT + player.tempCRIT + player.tempfbcrit;//暴击值
        ZhuangBeiShuXing();
        player.AttSpeed = player.baseAttSpeed + player.tempAttSpeed;
        player.System = player.baseSystem + player.tempSystem;
        player.CRATT = player.baseCRATT + player.tempCRATT;
        FaBaoShuXing();
        // The info texts are rebuilt every frame from the current multipliers and costs.
        zbInfoText.text = "装备的属性加成提升" + player.zbnum + "倍" + "\n升到下一级加成提升0.1，所需灵石为：" + player.zblingshi;
        fbInfoText.text = "法宝的属性加成提升" + player.fbnum + "倍" + "\n升到下一级加成提升0.1，所需灵石为：" + player.fblingshi;
        skillInfoText.text = "技能的效果提升" + player.skillnum + "倍" + "\n升到下一级加成提升0.1，所需灵石为：" + player.skilllingshi;
        // RefreshInfo is skipped during a challenge, but the stat fields above are still updated
        // each frame.
        if (!gamecore.IsChallenge)//挑战状态不刷新
        {
            player.RefreshInfo();
        }
    }

    /// <summary>
    /// Sums hp, def, att and baojilv over the four equipment slots, with an empty slot counting as
    /// zero, and multiplies each sum by zbnum. Example: slot one att 10, slot four att 5, the
    /// others empty, and zbnum 1.2 give tempAttack (10+0+0+5)*1.2 = 18.
    /// </summary>
    void ZhuangBeiShuXing()
    {
        if (zbchange.playerzbJian.slotZBItem != null)
        {
            zbjianhp = zbchange.playerzbJian.slotZBItem.hp;
            zbjiandef = zbchange.playerzbJian.slotZBItem.def;
            zbjianatt = zbchange.playerzbJian.slotZBItem.att;
            zbjiancrit = zbchange.playerzbJian.slotZBItem.baojilv;
        }
        else
        {
            // Zeroing is needed because these fields persist between frames. Without it, an
            // emptied slot would keep adding its last item's stats.
            zbjianhp = 0;
            zbjiandef = 0;
            zbjianatt = 0;
            zbjiancrit = 0;
        }
        if (zbchange.playerzbKuiJia.slotZBItem != null)
        {
            zbkuihp = zbchange.playerzbKuiJia.slotZBItem.hp;
            zbkuidef = zbchange.playerzbKuiJia.slotZBItem.def;
            zbkuiatt = zbchange.playerzbKuiJia.slotZBItem.att;
            zbkuicrit = zbchange.playerzbKuiJia.slotZBItem.baojilv;
        }
        else
        {
            zbkuihp = 0;
            zbkuidef = 0;
            zbkuiatt = 0;
            zbkuicrit = 0;
        }
        if (zbchange.playerzbKuZi.slotZBItem != null)
        {
            zbkuhp = zbchange.playerzbKuZi.slotZBItem.hp;
            zbkudef = zbchange.playerzbKuZi.slotZBItem.def;
            zbkuatt = zbchange.playerzbKuZi.slotZBItem.att;
            zbkucrit = zbchange.playerzbKuZi.slotZBItem.baojilv;
        }
        else
        {
            zbkuhp = 0;
            zbkudef = 0;
            zbkuatt = 0;
            zbkucrit = 0;
        }
        if (zbchange.playerzbXie.slotZBItem != null)
        {
            zbxiehp = zbchange.playerzbXie.slotZBItem.hp;
            zbxiedef = zbchange.playerzbXie.slotZBItem.def;
            zbxieatt = zbchange.playerzbXie.slotZBItem.att;
            zbxiecrit = zbchange.playerzbXie.slotZBItem.baojilv;
        }
        else
        {
            zbxiehp = 0;
            zbxiedef = 0;
            zbxieatt = 0;
            zbxiecrit = 0;
        }
        player.tempHP = (zbjianhp + zbkuihp + zbkuhp + zbxiehp) * player.zbnum;
        player.tempDefan = (zbjiandef + zbkuidef + zbkudef + zbxiedef) * player.zbnum;
        player.tempAttack = (zbjianatt + zbkuiatt + zbkuatt + zbxieatt) * player.zbnum;
        player.tempCRIT = (zbjiancrit + zbkuicrit + zbkucrit + zbxiecrit) * (float)player.zbnum;
    }


    /// <summary>
    /// Same pattern for the treasure slots. attSpeed, baojilv, system and baojishanghai are summed
    /// over four slots and scaled by fbnum. The crit sum goes to tempfbcrit, kept apart from the
    /// equipment tempCRIT, and both are added into CRIT in Update.
    /// </summary>
    void FaBaoShuXing()
    {
        if (fbchange.playerzbJian.slotFBItem != null)
        {
            fb1attspeed = fbchange.playerzbJian.slotFBItem.attSpeed;
            fb1crit = fbchange.playerzbJian.slotFBItem.baojilv;
            fb1system = fbchange.playerzbJian.slotFBItem.system;
            fb1cratt = fbchange.playerzbJian.slotFBItem.baojishanghai;
        }
        else
        {
            fb1attspeed = 0;
            fb1crit = 0;
            fb1system = 0;
            fb1cratt = 0;
        }
        if (fbchange.playerzbKuiJia.slotFBItem != null)
        {
            fb2attspeed = fbchange.playerzbKuiJia.slotFBItem.attSpeed;
            fb2crit = fbchange.playerzbKuiJia.slotFBItem.baojilv;
            fb2system = fbchange.playerzbKuiJia.slotFBItem.system;
            fb2cratt = fbchange.playerzbKuiJia.slotFBItem.baojishanghai;
        }
        else
        {
            fb2attspeed = 0;
            fb2crit = 0;
            fb2system = 0;
            fb2cratt = 0;
        }
        if (fbchange.playerzbKuZi.slotFBItem != null)
        {
            fb3attspeed = fbchange.playerzbKuZi.slotFBItem.attSpeed;
            fb3crit = fbchange.playerzbKuZi.slotFBItem.baojilv;
            fb3system = fbchange.playerzbKuZi.slotFBItem.system;
            fb3cratt = fbchange.playerzbKuZi.slotFBItem.baojishanghai;
        }
        else
        {
            fb3attspeed = 0;
            fb3crit = 0;
            fb3system = 0;
            fb3cratt = 0;
        }
        if (fbchange.playerzbXie.slotFBItem != null)
        {
            fb4attspeed = fbchange.playerzbXie.slotFBItem.attSpeed;
            fb4crit = fbchange.playerzbXie.slotFBItem.baojilv;
            fb4system = fbchange.playerzbXie.slotFBItem.system;
            fb4cratt = fbchange.playerzbXie.slotFBItem.baojishanghai;
        }
        else
        {
            fb4attspeed = 0;
            fb4crit = 0;
            fb4system = 0;
            fb4cratt = 0;
        }
        // The attack speed and crit results are cast to float, while the system and crit-damage
        // sums are assigned without a cast.
        player.tempAttSpeed = (float)((fb1attspeed + fb2attspeed + fb3attspeed + fb4attspeed) * player.fbnum);
        player.tempfbcrit = (float)((fb1crit + fb2crit + fb3crit + fb4crit) * player.fbnum);
        player.tempSystem = (fb1system + fb2system + fb3system + fb4system) * player.fbnum;
        player.tempCRATT = (fb1cratt + fb2cratt + fb3cratt + fb4cratt) * player.fbnum;

    }
    //装备
    public void OnClickZB()
    {
        // Upgrades are refused while a challenge is running, whatever the lingShi balance.
        if (!gamecore.IsChallenge)
        {
            // Having exactly the cost is enough.
            if (player.lingShi >= player.zblingshi)
            {
                player.lingShi -= player.zblingshi;
                // Each purchase adds 0.1 to the multiplier and doubles the price. With a cost of
                // 100, two purchases spend 100 and then 200, leaving the next cost at 400.
                player.zbnum += 0.1;
                player.zblingshi = player.zblingshi * 2;
            }
            else
            {
                message.ShowMessage("灵石不足");
            }
        }
        else
        {
            message.ShowMessage("正在处于挑战当中，无法升级");
        }
    }
    //法宝
    public void OnClickFB()
    {
        if (!gamecore.IsChallenge)
        {
            // Same rule as equipment: having exactly fblingshi is enough, fbnum rises by 0.1 and
            // the cost doubles.
            if (player.lingShi >= player.fblingshi)
            {
                player.lingShi -= player.fblingshi;
                player.fbnum += 0.1;
                player.fblingshi = player.fblingshi * 2;
            }
            else
            {
                message.ShowMessage("玩家灵石不足");
            }
        }
        else
        {
            message.ShowMessage("正在处于挑战当中，无法升级");
        }
    }
    //技能
    public void OnClickSkill()
    {
        if (!gamecore.IsChallenge)
        {
            // Same rule as equipment: exactly the cost is enough, plus 0.1, and the cost doubles.
            if (player.lingShi >= player.skilllingshi)
            {
                player.lingShi -= player.skilllingshi;
                player.skillnum += 0.1;
                player.skilllingshi = player.skilllingshi * 2;
            }
            else
            {
                message.ShowMessage("玩家灵石不足");
            }
        }
        else
        {
            message.ShowMessage("正在处于挑战当中，无法升级");
        }
    }
}

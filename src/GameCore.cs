/*
 * Runs the level-based enemy fight. Every frame, Update reads the enemy at currentLevel from
 * GetEnemy, refreshes its name, HP text and health bar, and then checks for enemy and player
 * death. BeginAttack records the enemy's starting HP, switches the music and starts AutoAttack and
 * EnemyAttack, which trade damage on timers, while clicks add damage through AttackEnemy. A win
 * advances currentLevel and grants rewards, and a loss restores both sides' HP. Both outcomes stop
 * the coroutines, clear the damage popups and return to background music. The Skill methods act
 * only while IsChallenge is true and reset their timers on ItemChaiInfoSkill.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameCore : MonoBehaviour
{
    public int currentLevel = 1;
    private GetEnemy enemy;
    private PlayerState player;
    public AudioSource fightAudio;
    public AudioSource backgrounAudio;
    public AudioSource enemyAttackAudio;

    public Text damageText;
    public Animator damageAnim;
    public GameObject DamagePre;
    public GameObject damageParent;

    public Image healthImage;
    /// <summary>
    /// Copy of the current enemy's HP, rewritten every frame in Update. Because it is static, it
    /// can be read without a GameCore instance.
    /// </summary>
    public static double health_point;

    float baoji;

    public bool IsChallenge;
    /// <summary>
    /// Set from the enemy's HP when a challenge starts and used as the health bar's denominator.
    /// For example, 500 of 2000 HP fills 0.25.
    /// </summary>
    double enemyMaxHp;

    public Text enName;
    public Text eneHP;
    public Text currentText;


    public MessageUI messageUI;
    ItemChaiInfoSkill skillTime;

    /// <summary>
    /// Seconds since the last click attack. AttackEnemy accepts a click only after more than 0.2 s.
    /// </summary>
    double attTime;

    void Start()
    {
        enemy = GetComponent<GetEnemy>();
        player = GetComponent<PlayerState>();
        messageUI = GetComponent<MessageUI>();
        skillTime = GetComponent<ItemChaiInfoSkill>();
    }

    void Update()
    {
        enName.text = enemy.enemy[currentLevel].Name;
        eneHP.text = Mathf.Round((float)enemy.enemy[currentLevel].HP).ToString() + "/" +
                     enemy.enemy[currentLevel].MaxHP;
        health_point = enemy.enemy[currentLevel].HP;
        healthImage.fillAmount = (float)health_point / (float)enemyMaxHp;
        currentText.text = "【当前第" + currentLevel + "关】";
        attTime += Time.deltaTime;
        // The enemy check runs before the player check. If both reach zero in the same frame, the
        // win is handled first and restores the player's HP before PlayerDead looks at it.
        EnemyDead();
        PlayerDead();
    }

    public void AttackEnemy()
    {
        if (IsChallenge && attTime > 0.2)
        {
            baoji = UnityEngine.Random.value;
            // CRIT is a percentage. With CRIT 25, a roll below 0.25 is a critical hit and deals
            // System times CRATT instead of System.
            if (baoji < player.CRIT / 100)
            {
                enemy.enemy[currentLevel].HP -= player.System * player.CRATT;
                ShowDamage(player.System * player.CRATT);
            }
            else
            {
                enemy.enemy[currentLevel].HP -= player.System;
                ShowDamage(player.System);
            }

            attTime = 0;
        }
    }

    private void ShowDamage(double damagenum)
    {
        // The popup is spawned at the mouse position and parented under damageParent, so
        // DeleteDamage can clear it.
        GameObject image = Instantiate(DamagePre, Input.mousePosition, Quaternion.identity);
        image.GetComponent<Text>().text = "-" + damagenum;
        image.transform.SetParent(damageParent.transform);
    }

    private void DeleteDamage()
    {
        // The child count is read once. Destroy takes effect at the end of the frame, so the child
        // indexes stay valid throughout the loop.
        int count = damageParent.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Destroy(damageParent.transform.GetChild(i).gameObject);
        }
    }

    public void BeginAttack()
    {
        if (!IsChallenge)
        {
            // The bar's maximum is the enemy's HP at challenge start, not its MaxHP.
            enemyMaxHp = enemy.enemy[currentLevel].HP;
            IsChallenge = true;

            // Clears any running coroutines before starting a fresh pair, which then run until a
            // win or loss stops them. IsChallenge blocks a second start.
            StopAllCoroutines();
            backgrounAudio.Stop();
            fightAudio.Play();
            StartCoroutine("AutoAttack");
            StartCoroutine("EnemyAttack");
        }
    }

    private void EnemyDead()
    {
        if (enemy.enemy[currentLevel].HP <= 0)
        {
            // After this, Update reads the next enemy from the next frame on.
            currentLevel++;
            player.HP = player.MaxHP;
            player.lingShi += 1000;
            player.systemEnger += 10;
            player.baseSystem += 1;
            messageUI.ShowMessage("挑战成功 获得灵石1000 系统能量10 系统之力加1");
            IsChallenge = false;
            fightAudio.Stop();
            backgrounAudio.Play();
            DeleteDamage();
            StopAllCoroutines();
        }
    }

    private void PlayerDead()
    {
        if (player.HP <= 0)
        {
            StopAllCoroutines();
            messageUI.ShowMessage("挑战失败");
            player.HP = player.MaxHP;

            // On a loss, the same level's enemy is healed to full, so a retry starts over.
            enemy.enemy[currentLevel].HP = enemy.enemy[currentLevel].MaxHP;

            DeleteDamage();

            fightAudio.Stop();
            backgrounAudio.Play();
            IsChallenge = false;
        }
    }

    public void SkillDamage(int data, int defen, int beishu)
    {
        if (IsChallenge)
        {
            // Example: Attack 100, data 2, Defan 10, defen 1, beishu 0 and skillnum 1 give 200 +
            // 30 = 230 damage.
            enemy.enemy[currentLevel].HP -= (player.Attack * data + player.Defan * defen * 3 + player.CRIT * beishu * 5f) *
                                            player.skillnum;
            skillTime.shanghaiTime = 0;
        }
        else
        {
            messageUI.ShowMessage("当前不在挑战当中，无法使用技能！！！");
        }
    }

    public void SkillHuiFu(int data, int defen, int beishu)
    {
        if (IsChallenge)
        {
            double huifu = (player.Attack * (data * 0.1) + player.Defan * (defen * 0.2) + player.CRIT * beishu * 2f) *
                           player.skillnum;
            // Healing is capped at MaxHP. For example, with HP 90 of 100 and a heal of 25, HP
            // becomes 100.
            if (player.HP + huifu - player.MaxHP > 0)
            {
                player.HP = player.MaxHP;
            }
            else
            {
                player.HP += huifu;
            }

            skillTime.huifuTime = 0;
        }
        else
        {
            messageUI.ShowMessage("当前不在挑战当中，无法使用技能！！！");
        }
    }

    public void SkillSystem(int data, int defen, int beishu)
    {
        if (IsChallenge)
        {
            // The int cast truncates the summed damage before it is multiplied by skillnum. The
            // heal below is not scaled by skillnum.
            enemy.enemy[currentLevel].HP -= (int)(player.Attack * data * 0.5 + player.Defan * defen * 1.5 +
                                                  player.CRIT * beishu * 2.5) *
                                            player.skillnum;
            double huifu2 = player.Attack * (data * 0.5) + player.Defan * defen + player.CRIT * beishu * 1f;
            if (player.HP + huifu2 - player.MaxHP > 0)
            {
                player.HP = player.MaxHP;
            }
            else
            {
                player.HP += huifu2;
            }

            skillTime.systemTime = 0;
        }
        else
        {
            messageUI.ShowMessage("当前不在挑战当中，无法使用技能！！！");
        }
    }

    public void SkillChongDian(int rarity)
    {
        if (IsChallenge)
        {
            // Adds rarity times skillnum to baseSystem. For example, rarity 3 with skillnum 2 adds
            // 6.
            player.baseSystem += rarity * player.skillnum;
            skillTime.otherTime = 0;
        }
        else
        {
            messageUI.ShowMessage("当前不在挑战当中，无法使用技能！！！");
        }
    }

    IEnumerator AutoAttack()
    {
        while (true)
        {
            yield return 0;
            // The wait uses real time, so Time.timeScale does not affect it. With AttSpeed 2, a
            // hit lands about every 0.5 s plus one frame.
            yield return new WaitForSecondsRealtime(1f / player.AttSpeed);
            baoji = UnityEngine.Random.value;
            // Uses the same crit rule as click attacks, but with Attack as the base damage.
            if (baoji < player.CRIT / 100f)
            {
                enemy.enemy[currentLevel].HP -= player.Attack * player.CRATT;
            }
            else
            {
                enemy.enemy[currentLevel].HP -= player.Attack;
            }
        }
    }

    IEnumerator EnemyAttack()
    {
        while (true)
        {
            yield return 0;
            yield return new WaitForSecondsRealtime(3);

            // Every 3 s the enemy deals its Attack minus Defan, with a minimum of 1. For example,
            // Attack 50 against Defan 45 deals 5, and against Defan 60 deals 1.
            if (enemy.enemy[currentLevel].Attack - player.Defan > 0)
                player.HP -= enemy.enemy[currentLevel].Attack - player.Defan;
            else
                player.HP -= 1;
            enemyAttackAudio.Play();
        }
    }
}

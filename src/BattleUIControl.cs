/*
 * Drives the battle screen's UI: HP bars and labels, one broadcast line, stat and buff readouts
 * for player and enemy, and a fail panel. Callers pass a bool that picks the player side when true
 * and the enemy side when false. setActorStatus sends the HP part through setHPUI, then rewrites
 * the matching stat text. Start sets both sliders to full, so the bars read full until the first
 * HP update.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleUIControl : MonoBehaviour
{
    public Slider playerHPSlider;
    public Slider enemyHPSlider;
    public Text playerHPText;
    public Text enemyHPText;
    public Text broadcast;
    public Text playerStatusText;
    public Text enemyStatusText;
    public GameObject failUI;
    // Start is called before the first frame update
    void Start()
    {
        playerHPSlider.value = 1;
        enemyHPSlider.value = 1;
    }
    public void setHPUI(bool isChangePlayerHP, int maxHP, int nowHP)
    {
        if (isChangePlayerHP)
        {
            // Multiplying by 1.0f makes this float division; with plain ints nowHP 45 and maxHP
            // 100 would give 0, here they give 0.45. A maxHP of 0 gives infinity or NaN rather
            // than an exception.
            playerHPSlider.value = (nowHP * 1.0f) / maxHP;
            playerHPText.text = "PlayerHP:" + nowHP.ToString() + "/" + maxHP.ToString();
        }
        else
        {
            enemyHPSlider.value = (nowHP * 1.0f) / maxHP;
            enemyHPText.text = "EnemyHP:" + nowHP.ToString() + "/" + maxHP.ToString();
        }
    }
    /// <summary>
    /// Overwrites the single broadcast line; earlier messages are not kept.
    /// </summary>
    public void setBroadCastText(string text)
    {
        broadcast.text = text;
    }
    /// <summary>
    /// Returns whatever setBroadCastText last wrote, or the label's scene text if it was never
    /// called.
    /// </summary>
    public string getBoradCastText()
    {
        return broadcast.text;
    }
    /// <summary>
    /// Pushes a full actor snapshot to one side: HP first through setHPUI, then a multi-line stat
    /// block built from the same status object.
    /// </summary>
    public void setActorStatus(bool isChangePlayer, Actor.ActorStatus actorStatus)
    {
        setHPUI(isChangePlayer, actorStatus.maxHP, actorStatus.nowHP);
        if (isChangePlayer)
        {
            // Buff turns are read by indexing buffs with each BuffNames value, so buffs needs an
            // entry at every listed index. The enemy text below repeats this layout and must
            // change with it.
            playerStatusText.text = "ATK: " + actorStatus.atk + "\nDEF: " + actorStatus.def +
                                    "\nDDG: " + actorStatus.ddg + "\nHit Rate: " + actorStatus.hitRate +
                                    "\nCritical Chance: " + actorStatus.criticalChance + "\nCrit Mult: " + actorStatus.critRate +

                                    "\nBleeding: " + actorStatus.buffs[(int)Buffs.BuffNames.Blooding].ttl +
                                    "\nDizzy: " + actorStatus.buffs[(int)Buffs.BuffNames.Dizzying].ttl +
                                    "\nFragile: " + actorStatus.buffs[(int)Buffs.BuffNames.Fragile].ttl +
                                    "\nPoisoned: " + actorStatus.buffs[(int)Buffs.BuffNames.Poisoning].ttl +
                                    "\nAgile: " + actorStatus.buffs[(int)Buffs.BuffNames.Swift].ttl +
                                    "\nFatigued: " + actorStatus.buffs[(int)Buffs.BuffNames.Tired].ttl +
                                    "\nImmortal: " + actorStatus.buffs[(int)Buffs.BuffNames.Undying].ttl +
                                    "\nWounded: " + actorStatus.buffs[(int)Buffs.BuffNames.Injured].ttl;

        }
        else
        {
            // Same layout as the player block, written to the enemy label instead.
            enemyStatusText.text = "ATK: " + actorStatus.atk + "\nDEF: " + actorStatus.def +
                                    "\nDDG: " + actorStatus.ddg + "\nHit Rate: " + actorStatus.hitRate +
                                    "\nCritical Chance: " + actorStatus.criticalChance + "\nCrit Mult: " + actorStatus.critRate +

                                    "\nBleeding: " + actorStatus.buffs[(int)Buffs.BuffNames.Blooding].ttl +
                                    "\nDizzy: " + actorStatus.buffs[(int)Buffs.BuffNames.Dizzying].ttl +
                                    "\nFragile: " + actorStatus.buffs[(int)Buffs.BuffNames.Fragile].ttl +
                                    "\nPoisoned: " + actorStatus.buffs[(int)Buffs.BuffNames.Poisoning].ttl +
                                    "\nAgile: " + actorStatus.buffs[(int)Buffs.BuffNames.Swift].ttl +
                                    "\nFatigued: " + actorStatus.buffs[(int)Buffs.BuffNames.Tired].ttl +
                                    "\nImmortal: " + actorStatus.buffs[(int)Buffs.BuffNames.Undying].ttl +
                                    "\nWounded: " + actorStatus.buffs[(int)Buffs.BuffNames.Injured].ttl;

        }
    }
    /// <summary>
    /// Only shows the fail panel; nothing in this class hides it again.
    /// </summary>
    public void setFailUI()
    {
        failUI.SetActive(true);
    }
}

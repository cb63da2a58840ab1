/*
 * Drives a turn-based battle between a player object and an enemy object. Start builds both
 * actors' stats from the equipment selected in PlayerData and EnemyData plus a fresh set of buffs,
 * runs the battle-begin skills and fills the UI. Once more than a second has passed and the last
 * attack is finished, Update flips the turn and starts an attack. The attacker's ActorAttack, this
 * class and the defender's ActorAttack then pass messages until AttackFinish checks for revival
 * and defeat. After that, Update shows the fail UI on a loss, or leaves through RoomManager after
 * a short pause on a win.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BattleMainControl : MonoBehaviour
{
    // Instance
    public GameObject playerInstance;
    public GameObject enemyInstance;
    public AudioSource hitMusic;
    public AudioSource dodgeMusic;
    public AudioSource winMusic;
    public AudioSource loseMusic;

    public Actor.ActorInitAttributes playerInitAttr;
    public Actor.ActorInitAttributes enemyInitAttr;
    public Actor.ActorStatus playerStatus;
    public Actor.ActorStatus enemyStatus;

    public BattleUIControl uiControl;
    public SceneLoadScript SceneLoadScript;

    /// <summary>
    /// Flipped just before each attack, so it names the attacker for the whole turn; it starts
    /// false, so the first flip gives the player the first attack.
    /// </summary>
    public bool isPlayerTurn;
    private float turnInterval = 1f;
    private float turnTimer;
    private float victoryWaitingTime = 1f;
    private float victoryBackTimer;
    /// <summary>
    /// Cleared when an attack starts and set again in AttackFinish; Update starts a turn only while
    /// it is true.
    /// </summary>
    private bool isAttackFinished;
    private bool isBattleFinish;
    private bool isPlayerLose;

    // Start is called before the first frame update
    void Start()
    {
        // ActorInit must come first, because the battle-begin hooks and the UI read the statuses
        // it fills.
        ActorInit();
        SkillJudgeWhenBattleBegin();
        // The UI is drawn after the battle-begin skills, so the stats it shows include whatever
        // those skills changed.
        UiInit();

        turnTimer = 0;

        victoryBackTimer = 0;
        isPlayerTurn = false;
        isAttackFinished = true;
        isBattleFinish = false;
        isPlayerLose = false;
    }

    private void ActorInit()
    {
        // BuffInit puts each buff at the index of its BuffNames value, so the arrays hold one
        // slot per name.
        int buffNumber = System.Enum.GetNames(typeof(Buffs.BuffNames)).Length;

        // equipments
        // player Init
        Equipments.Equipment[] playerInitEquipments = PlayerData.Instance.GetEquipmentsArray();
        // enemy Init
        Equipments.Equipment[] enemyInitEquipments = EnemyData.Instance.GetEquipmentsArray();
        // init the status of equipments
        EquipmentStatusInit(playerInitEquipments, enemyInitEquipments);

        // buffs
        Buffs.Buff[] playerInitBuffs = new Buffs.Buff[buffNumber];
        Buffs.Buff[] enemyInitBuffs = new Buffs.Buff[buffNumber];
        BuffInit(playerInitBuffs);
        BuffInit(enemyInitBuffs);

        // Both sides get the same base numbers; only their equipment and its skills make them
        // differ.
        playerInitAttr = new Actor.ActorInitAttributes(1000, 100, 20, 0.05f, 0.85f, 0.05f, 1.2f, playerInitEquipments, playerInitBuffs);

        enemyInitAttr = new Actor.ActorInitAttributes(1000, 100, 20, 0.05f, 0.85f, 0.05f, 1.2f, enemyInitEquipments, enemyInitBuffs);

        playerStatus.SetActorStatus(playerInitAttr);
        enemyStatus.SetActorStatus(enemyInitAttr);
    }

    /// <summary>
    /// Calls Reset on every piece either side brings, before the statuses receive them.
    /// </summary>
    private void EquipmentStatusInit(Equipments.Equipment[] playerInitEquipments, Equipments.Equipment[] enemyInitEquipments)
    {
        foreach (Equipments.Equipment e in playerInitEquipments)
        {
            e.Reset();
        }
        foreach (Equipments.Equipment e in enemyInitEquipments)
        {
            e.Reset();
        }
    }

    private void UiInit()
    {
        uiControl.setBroadCastText("Battle Begin!");
        uiControl.setHPUI(true, this.playerStatus.maxHP, this.playerStatus.nowHP);
        uiControl.setHPUI(false, this.enemyStatus.maxHP, this.enemyStatus.nowHP);
        changeBothActorStatusText();
    }

    /// <summary>
    /// Each buff goes to the slot of its BuffNames index, so code such as checkUndying can reach it
    /// with buffs[(int)BuffNames.X]; a name with no line here leaves its slot null.
    /// </summary>
    private void BuffInit(Buffs.Buff[] buffs)
    {
        buffs[(int)Buffs.BuffNames.Blooding] = new Buffs.Blooding(0);
        buffs[(int)Buffs.BuffNames.Poisoning] = new Buffs.Poisoning(0);
        buffs[(int)Buffs.BuffNames.Undying] = new Buffs.Undying(0);
        buffs[(int)Buffs.BuffNames.Tired] = new Buffs.Tired(0);
        buffs[(int)Buffs.BuffNames.Dizzying] = new Buffs.Dizzying(0);
        buffs[(int)Buffs.BuffNames.Swift] = new Buffs.Swift(0);
        buffs[(int)Buffs.BuffNames.Fragile] = new Buffs.Fragile(0);
        buffs[(int)Buffs.BuffNames.Injured] = new Buffs.Injured(0);
    }

    /// <summary>
    /// Each equipment piece on both sides gets one call with its owner's status before the first
    /// turn.
    /// </summary>
    public void SkillJudgeWhenBattleBegin()
    {
        foreach (Equipments.Equipment equipment in playerStatus.equipments)
        {
            equipment.SkillJudgeWhenBattleBegin(playerStatus);
        }
        foreach (Equipments.Equipment equipment in enemyStatus.equipments)
        {
            equipment.SkillJudgeWhenBattleBegin(enemyStatus);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isBattleFinish)
        {
            if (isPlayerLose)
            {
                uiControl.setFailUI();
            }
            else
            {
                // After a win, waits victoryWaitingTime seconds (1 by default) before asking
                // RoomManager which scene to load.
                victoryBackTimer += Time.deltaTime;
                if (victoryBackTimer >= victoryWaitingTime)
                {
                    string triggerName = RoomManager.Instance.FinishBattle();
                    SceneLoadScript.LoadScene(triggerName, LoadSceneMode.Single);
                }
            }
        }
        else
        {
            this.turnTimer += Time.deltaTime;
            // Because the test is a strict >, a turn starts on the first frame after more than
            // turnInterval seconds have built up. The timer keeps counting during an attack, but
            // the next turn still waits for isAttackFinished.
            if (turnTimer > turnInterval && isAttackFinished)
            {
                isPlayerTurn = !isPlayerTurn;
                isAttackFinished = false;
                turnTimer = 0;

                // SendMessage runs the whole exchange synchronously, so it has reached
                // AttackFinish by the time this call returns.
                SendReadyToAttack();
            }
        }
    }

    private void SendReadyToAttack()
    {
        // Equipment skills tick for both actors every turn, with the owner passed first and the
        // opponent second; buffs tick only for the actor about to attack.
        SkillJudgeWhenTurnBegin();
        BuffJudgeWhenTurnBegin();

        if (isPlayerTurn)
        {
            playerInstance.SendMessage("ReadyToAttack", SendMessageOptions.RequireReceiver);
        }
        else
        {
            enemyInstance.SendMessage("ReadyToAttack", SendMessageOptions.RequireReceiver);
        }
    }

    private void SkillJudgeWhenTurnBegin()
    {
        foreach (Equipments.Equipment equipment in this.playerStatus.equipments)
        {
            equipment.SkillJudgeWhenTurnBegin(this.playerStatus, this.enemyStatus);
        }
        foreach (Equipments.Equipment equipment in this.enemyStatus.equipments)
        {
            equipment.SkillJudgeWhenTurnBegin(this.enemyStatus, this.playerStatus);
        }
    }

    private void BuffJudgeWhenTurnBegin()
    {
        if (this.isPlayerTurn)
        {
            foreach (Buffs.Buff buff in this.playerStatus.buffs)
            {
                buff.BuffJudgeWhenTurnBegin(this.playerStatus);
            }
        }
        else
        {
            foreach (Buffs.Buff buff in this.enemyStatus.buffs)
            {
                buff.BuffJudgeWhenTurnBegin(this.enemyStatus);
            }
        }
    }

    /// <summary>
    /// Hit and crit are rolled independently from Random.value; for example, with hitRate 0.85
    /// about 85% of attacks land.
    /// </summary>
    private void RecieveAttackMessage(AttackMessages.AttackMessage attackMessage)
    {
        // judge the attack is hit or is a miss and is a critical or not
        // true means hit
        bool isHit = UnityEngine.Random.value < attackMessage.attackStatus.hitRate;
        bool isCrit = UnityEngine.Random.value < attackMessage.attackStatus.criticalChance;

        bool isDizzy = attackMessage.attackerStatus.isDizzy;

        // generate the ready to be hit message, and send it to another person
        AttackMessages.ReadyToBeHitMessage readyToBeHitMessage = new AttackMessages.ReadyToBeHitMessage(attackMessage, isHit, isCrit);

        // A dizzy attacker's message is still passed to the defender, so the turn runs on to
        // AttackFinish; only the miss announcement is left out.
        if (isDizzy)
        {
            uiControl.setBroadCastText((isPlayerTurn ? "Player" : "Enemy") + " skipped the attack due to dizziness!");
        }
        if (!isHit && !isDizzy)
        {
            uiControl.setBroadCastText((isPlayerTurn ? "Player's" : "Enemy's") + " attack missed!");
            dodgeMusic.Play();
        }

        if (isPlayerTurn)
        {
            enemyInstance.SendMessage("RecieveReadyToBeHitMessage", readyToBeHitMessage, SendMessageOptions.RequireReceiver);
        }
        else
        {
            playerInstance.SendMessage("RecieveReadyToBeHitMessage", readyToBeHitMessage, SendMessageOptions.RequireReceiver);
        }
    }

    /// <summary>
    /// HP changes only when the attacker was not dizzy, the attack hit and the defender did not
    /// dodge. The broadcast names the defender, which is Enemy on the player's turn.
    /// </summary>
    private void RecieveHittedMessage(AttackMessages.HittedMessage hittedMessage)
    {
        if (!hittedMessage.attackerStatus.isDizzy)
        {
            if (hittedMessage.isHit)
            {
                // calculate whether dodged or not
                if (hittedMessage.isDodge)
                {
                    uiControl.setBroadCastText((isPlayerTurn ? "Enemy" : "Player") + " dodged the attack successfully!");
                    dodgeMusic.Play();
                }
                else
                {
                    // the defender's HP -= damage
                    uiControl.setBroadCastText((isPlayerTurn ? "Enemy" : "Player") + " got " + hittedMessage.damage.ToString() + " damage!");
                    hitMusic.Play();
                    // ActorAttack already clamped damage to at least 0, so the change is never
                    // positive; on the player's turn, 80 damage becomes changeHP(false, -80).
                    changeHP(!isPlayerTurn, -1 * hittedMessage.damage);
                }
            }
        }

        // generate a attack result message, and send it to the attacker and defender
        AttackMessages.AttackResultMessage attackResultMessage = new AttackMessages.AttackResultMessage(hittedMessage);

        if (isPlayerTurn)
        {
            playerInstance.SendMessage("RecieveAttackResultMessage", attackResultMessage, SendMessageOptions.RequireReceiver);
        }
        else
        {
            enemyInstance.SendMessage("RecieveAttackResultMessage", attackResultMessage, SendMessageOptions.RequireReceiver);
        }
    }

    /// <summary>
    /// checkUndying must run before checkBattleFinish, so a revived actor is not declared dead, and
    /// before the status text, so the text shows the revived HP.
    /// </summary>
    private void AttackFinish()
    {
        isAttackFinished = true;
        checkUndying();
        // change status text, and hp text
        changeBothActorStatusText();
        // check battle finish
        checkBattleFinish();
    }

    /// <summary>
    /// Only the first matching branch runs per turn, in this order: player buff, enemy buff, player
    /// equipment 51, enemy equipment 51. Each revival adds a line to the current broadcast text
    /// instead of replacing it.
    /// </summary>
    private void checkUndying()
    {
        string boradCastText = uiControl.getBoradCastText();
        if (playerStatus.nowHP <= 0 && playerStatus.buffs[(int)Buffs.BuffNames.Undying].ttl > 0)
        {
            playerStatus.buffs[(int)Buffs.BuffNames.Undying].AddTTL(-1);
            // The Undying buff leaves the actor at 1 HP and spends one ttl.
            playerStatus.nowHP = 1;
            uiControl.setBroadCastText(boradCastText + "\nImmortal! You may not be so lucky next time!");
        }
        else if (enemyStatus.nowHP <= 0 && enemyStatus.buffs[(int)Buffs.BuffNames.Undying].ttl > 0)
        {
            enemyStatus.buffs[(int)Buffs.BuffNames.Undying].AddTTL(-1);
            enemyStatus.nowHP = 1;
            uiControl.setBroadCastText(boradCastText + "\nImmortal! He may not be so lucky next time!");
        }
        else if (playerStatus.nowHP <= 0 && playerStatus.GetEquipmentById(51) != null && playerStatus.GetEquipmentById(51).counts > 0)
        {
            playerStatus.GetEquipmentById(51).ownCounts--;
            playerStatus.GetEquipmentById(51).counts--;
            // Half of max HP, truncated: 1000 gives 500 and 999 gives 499.
            playerStatus.nowHP = (int)(0.5f * playerStatus.maxHP);
            uiControl.setBroadCastText(boradCastText + "\nGuardian Angel!");
        }
        else if (enemyStatus.nowHP <= 0 && enemyStatus.GetEquipmentById(51) != null && enemyStatus.GetEquipmentById(51).counts > 0)
        {
            enemyStatus.GetEquipmentById(51).counts--;
            enemyStatus.nowHP = (int)(0.5f * enemyStatus.maxHP);
            uiControl.setBroadCastText(boradCastText + "\nGuardian Angel!");
        }
    }

    /// <summary>
    /// The player is checked first, so if both sides are at 0 HP or below the battle counts as a
    /// loss.
    /// </summary>
    private void checkBattleFinish()
    {
        string boradCastText = uiControl.getBoradCastText();
        if (playerStatus.nowHP <= 0)
        {
            this.uiControl.setBroadCastText(boradCastText + "\nBattle Finished! Player Lose!");
            loseMusic.Play();
            this.isBattleFinish = true;
            this.isPlayerLose = true;
        }
        else if (enemyStatus.nowHP <= 0)
        {
            this.uiControl.setBroadCastText(boradCastText + "\nBattle Finished! Player Win!");
            winMusic.Play();
            this.isBattleFinish = true;
            this.isPlayerLose = false;
        }
    }

    /// <summary>
    /// Applies the change through the ActorStatus on the chosen object, then redraws the HP bar
    /// with the new value. The bar side comes from !isPlayerTurn, which is the defender during an
    /// attack.
    /// </summary>
    private void changeHP(bool isChangePlayer, int change)
    {
        (isChangePlayer ? playerInstance : enemyInstance).GetComponent<Actor.ActorStatus>().ChangeNowHp(change);
        int maxHP = isChangePlayer ? playerStatus.maxHP : enemyStatus.maxHP;
        int nowHP = isChangePlayer ? playerStatus.nowHP : enemyStatus.nowHP;

        uiControl.setHPUI(!isPlayerTurn, maxHP, nowHP);
    }

    private void changeBothActorStatusText()
    {
        changeActorStatusText(true);
        changeActorStatusText(false);
    }

    private void changeActorStatusText(bool isChangePlayer)
    {
        uiControl.setActorStatus(isChangePlayer, isChangePlayer ? playerStatus : enemyStatus);
    }
}

/*
 * Plays the battle rules out through the Game and Scenes helpers and pins each one with exact HP,
 * stat, buff-stack and broadcast values. Game.Battle takes 1-based item ids, so 51 reaches
 * EquipmentList[50]. Game.Exchange runs one attack, true for the player's and false for the
 * enemy's, while Game.Turn also runs turn-start effects such as bleeding, halving and item skills.
 * End screens appear only after Scenes.Frames, and the enemy starts at 1000 HP, 100 ATK and 20
 * DEF.
 */
using Buffs;
using Xunit;

/// <summary>
/// The battle's rules: the exchange, HP changes, buffs, revivals and the end of the battle.
/// </summary>
public class BattleTests
{
    /// <summary>
    /// Setting each slot's ttl to i+1 shows which slot prints on each line: the panel order differs
    /// from the array order, so slot 2 prints as Immortal and slot 5 as Agile. Only the tail is
    /// checked, so the stat lines above it may vary.
    /// </summary>
    [Fact]
    public void StatusPanelsShowEachBuffOnItsOwnLine()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        foreach (Actor.ActorStatus status in new[] { battle.playerStatus, battle.enemyStatus })
        {
            for (int i = 0; i < status.buffs.Length; i++)
            {
                status.buffs[i].ttl = i + 1;
            }
        }
        battle.ui.setActorStatus(true, battle.playerStatus);
        battle.ui.setActorStatus(false, battle.enemyStatus);

        foreach (string text in new[] { battle.playerStatusText.text, battle.enemyStatusText.text })
        {
            Assert.EndsWith("\nBleeding: 1\nDizzy: 5\nFragile: 7\nPoisoned: 2\nAgile: 6\nFatigued: 4\nImmortal: 3\nWounded: 8", text);
        }
    }

    /// <summary>
    /// A plain hit against DEF 50 takes 50. A forced crit takes 70 (950 to 880). Against DEF 150,
    /// which is above ATK, HP stays at 880, so the hit neither heals nor harms.
    /// </summary>
    [Fact]
    public void DamageIsTheAttackersAtkLessTheDefendersDef()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Game.Sure(battle.playerStatus, true, false);
        Game.Sure(battle.enemyStatus, true, false);
        battle.playerStatus.def = 0;
        battle.enemyStatus.def = 50;

        Game.Exchange(battle, true);
        Assert.Equal(950, battle.enemyStatus.nowHP);
        Assert.Equal("Enemy got 50 damage!", battle.broadcast.text);
        Assert.Equal("EnemyHP:950/1000", battle.enemyHP.text);

        battle.playerStatus.criticalChance = 1;
        Game.Exchange(battle, true);
        Assert.Equal(880, battle.enemyStatus.nowHP);

        battle.playerStatus.criticalChance = 0;
        battle.enemyStatus.def = 150;
        Game.Exchange(battle, true);
        Assert.Equal(880, battle.enemyStatus.nowHP);
    }

    /// <summary>
    /// Dodge 1 on the defender voids the hit, but the attacker's own dodge changes nothing: the
    /// player's next hit takes 80, its 100 ATK less the enemy's 20 DEF.
    /// </summary>
    [Fact]
    public void OnlyTheDefendersDodgeChanceCounts()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Game.Sure(battle.playerStatus, true, false);
        Game.Sure(battle.enemyStatus, true, false);

        battle.enemyStatus.ddg = 1;
        Game.Exchange(battle, true);
        Assert.Equal("Enemy dodged the attack successfully!", battle.broadcast.text);
        Assert.Equal(1000, battle.enemyStatus.nowHP);

        battle.enemyStatus.ddg = 0;
        battle.playerStatus.ddg = 1;
        Game.Exchange(battle, true);
        Assert.Equal(920, battle.enemyStatus.nowHP);
    }

    /// <summary>
    /// A miss has its own broadcast and leaves the player's 1000 HP untouched.
    /// </summary>
    [Fact]
    public void MissIsAnnouncedAndDealsNothing()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Game.Sure(battle.enemyStatus, false, false);

        Game.Exchange(battle, false);
        Assert.Equal("Enemy's attack missed!", battle.broadcast.text);
        Assert.Equal(1000, battle.playerStatus.nowHP);
    }

    /// <summary>
    /// Three Injured stacks cut a 50 heal to 35, and twenty stacks cut it to nothing rather than to
    /// a loss. Damage ignores Injured, so -600 takes 535 to -65 with no floor. With no stacks, a
    /// 5000 heal stops at the 1000 maximum.
    /// </summary>
    [Fact]
    public void HealingIsCutByInjuredStacksAndCappedWhileDamagePassesInFull()
    {
        Actor.ActorStatus status = Game.Battle(1).playerStatus;
        status.nowHP = 500;
        status.buffs[(int)BuffNames.Injured].ttl = 3;
        status.ChangeNowHp(50);
        Assert.Equal(535, status.nowHP);

        status.buffs[(int)BuffNames.Injured].ttl = 20;
        status.ChangeNowHp(50);
        Assert.Equal(535, status.nowHP);

        status.ChangeNowHp(-600);
        Assert.Equal(-65, status.nowHP);

        status.buffs[(int)BuffNames.Injured].ttl = 0;
        status.ChangeNowHp(5000);
        Assert.Equal(1000, status.nowHP);
    }

    /// <summary>
    /// From 830 HP, the enemy's turn changes nothing. The player's first turn loses 70 with both
    /// buffs, the second loses 30 with bleeding alone, and the third loses nothing because
    /// bleeding's two stacks are spent.
    /// </summary>
    [Fact]
    public void BleedingAndPoisonTakeHpAtTheHoldersTurnStart()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Game.Sure(battle.playerStatus, false, false);
        Game.Sure(battle.enemyStatus, false, false);
        battle.playerStatus.buffs[(int)BuffNames.Blooding].ttl = 2;
        battle.playerStatus.buffs[(int)BuffNames.Poisoning].ttl = 1;
        battle.playerStatus.nowHP = 830;

        Game.Turn(battle, false);
        Assert.Equal(830, battle.playerStatus.nowHP);
        Game.Turn(battle, true);
        Assert.Equal(760, battle.playerStatus.nowHP);
        Game.Turn(battle, true);
        Assert.Equal(730, battle.playerStatus.nowHP);
        Game.Turn(battle, true);
        Assert.Equal(730, battle.playerStatus.nowHP);
        Assert.Equal(0, battle.playerStatus.buffs[(int)BuffNames.Blooding].ttl);
    }

    /// <summary>
    /// Halving rounds up, so DEF 75 becomes 38, ATK 25 becomes 13 and the hit takes 13. A second
    /// turn does not halve again. On expiry the 37 and 12 that were taken come back, so 48 and 23
    /// become 85 and 35, and that turn's hit takes 35.
    /// </summary>
    [Fact]
    public void FragileAndTiredHalveOnceAndRestoreTheAmountTaken()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Game.Sure(battle.playerStatus, true, false);
        Game.Sure(battle.enemyStatus, true, false);
        battle.enemyStatus.def = 0;
        battle.playerStatus.def = 75;
        battle.playerStatus.atk = 25;
        battle.playerStatus.buffs[(int)BuffNames.Fragile].ttl = 2;
        battle.playerStatus.buffs[(int)BuffNames.Tired].ttl = 2;

        Game.Turn(battle, true);
        Assert.Equal(38, battle.playerStatus.def);
        Assert.Equal(13, battle.playerStatus.atk);
        Assert.Equal(987, battle.enemyStatus.nowHP);
        Game.Turn(battle, true);
        Assert.Equal(38, battle.playerStatus.def);
        Assert.Equal(13, battle.playerStatus.atk);
        Assert.Equal(974, battle.enemyStatus.nowHP);
        battle.playerStatus.def += 10;
        battle.playerStatus.atk += 10;
        Game.Turn(battle, true);
        Assert.Equal(85, battle.playerStatus.def);
        Assert.Equal(35, battle.playerStatus.atk);
        Assert.Equal(939, battle.enemyStatus.nowHP);
    }

    /// <summary>
    /// Two Swift turns add 0.3 dodge only once, taking it from 0.7 to 1. The stacks then count down
    /// on the enemy's attacks, here both dodged: the first keeps the bonus, and the second removes
    /// exactly 0.3 and leaves ttl 0.
    /// </summary>
    [Fact]
    public void SwiftAddsItsDodgeOnceAndRemovesItOnTheLastDodge()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Game.Sure(battle.playerStatus, false, false);
        Game.Sure(battle.enemyStatus, true, false);
        battle.playerStatus.ddg = 0.7f;
        battle.playerStatus.buffs[(int)BuffNames.Swift].ttl = 2;

        Game.Turn(battle, true);
        Game.Turn(battle, true);
        Assert.Equal(1f, battle.playerStatus.ddg, 4);

        Game.Exchange(battle, false);
        Assert.Equal(1f, battle.playerStatus.ddg, 4);
        Game.Exchange(battle, false);
        Assert.Equal(0.7f, battle.playerStatus.ddg, 4);
        Assert.Equal(1000, battle.playerStatus.nowHP);
        Assert.Equal(0, battle.playerStatus.buffs[(int)BuffNames.Swift].ttl);
    }

    /// <summary>
    /// One Dizzying stack skips the enemy's first attack and broadcasts it; the stack is then gone,
    /// so the second turn lands 80.
    /// </summary>
    [Fact]
    public void DizzyAttackerSkipsItsAttackUntilTheStunWearsOff()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Game.Sure(battle.enemyStatus, true, false);
        Game.Sure(battle.playerStatus, true, false);
        battle.enemyStatus.buffs[(int)BuffNames.Dizzying].ttl = 1;

        Game.Turn(battle, false);
        Assert.True(battle.enemyStatus.isDizzy);
        Assert.Equal("Enemy skipped the attack due to dizziness!", battle.broadcast.text);
        Assert.Equal(1000, battle.playerStatus.nowHP);

        Game.Turn(battle, false);
        Assert.False(battle.enemyStatus.isDizzy);
        Assert.Equal(920, battle.playerStatus.nowHP);
    }

    /// <summary>
    /// Only the holder's own attacks spend Injured stacks: the player's attack takes 2 to 1, the
    /// enemy's leaves it at 1, and AddTTL(-5) stops at 0.
    /// </summary>
    [Fact]
    public void InjuredCountsDownOnTheHoldersAttacksAndTtlNeverGoesNegative()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Buff injured = battle.playerStatus.buffs[(int)BuffNames.Injured];
        injured.ttl = 2;

        Game.Exchange(battle, true);
        Assert.Equal(1, injured.ttl);
        Game.Exchange(battle, false);
        Assert.Equal(1, injured.ttl);

        injured.AddTTL(-5);
        Assert.Equal(0, injured.ttl);
    }

    /// <summary>
    /// Each AttackFinish here revives one actor. The player's Undying goes first (0 to 1) while the
    /// enemy stays at -5. On the next call the enemy's Undying runs although the player is down
    /// again, so Undying precedes Guardian Angel. The third call spends item 51's only copy and
    /// revives the player at 500.
    /// </summary>
    [Fact]
    public void RevivalsGoUndyingFirstThenPlayerFirstAndGuardianAngelSpendsACopy()
    {
        Scenes.BattleScene battle = Game.Battle(1, new[] { 51 });
        Equipments.Equipment angel = PlayerData.Instance.EquipmentList[50];
        battle.playerStatus.buffs[(int)BuffNames.Undying].ttl = 1;
        battle.enemyStatus.buffs[(int)BuffNames.Undying].ttl = 1;
        battle.playerStatus.nowHP = 0;
        battle.enemyStatus.nowHP = -5;

        battle.main.gameObject.SendMessage("AttackFinish", UnityEngine.SendMessageOptions.RequireReceiver);
        Assert.Equal(1, battle.playerStatus.nowHP);
        Assert.Equal(-5, battle.enemyStatus.nowHP);
        Assert.Contains("Immortal! You may not be so lucky next time!", battle.broadcast.text);

        battle.playerStatus.nowHP = 0;
        battle.main.gameObject.SendMessage("AttackFinish", UnityEngine.SendMessageOptions.RequireReceiver);
        Assert.Equal(1, battle.enemyStatus.nowHP);
        Assert.Equal(0, battle.playerStatus.nowHP);

        battle.main.gameObject.SendMessage("AttackFinish", UnityEngine.SendMessageOptions.RequireReceiver);
        Assert.Equal(500, battle.playerStatus.nowHP);
        Assert.Equal(0, angel.ownCounts);
        Assert.Equal(0, angel.counts);
        Assert.EndsWith("Guardian Angel!", battle.broadcast.text);
    }

    /// <summary>
    /// Both actors at 0 count as the player's loss, so no win music plays; the fail screen needs
    /// frames to pass, and the scene stays Battle.
    /// </summary>
    [Fact]
    public void BothAtZeroIsALossAndShowsTheFailScreen()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        battle.playerStatus.nowHP = 0;
        battle.enemyStatus.nowHP = 0;

        battle.main.gameObject.SendMessage("AttackFinish", UnityEngine.SendMessageOptions.RequireReceiver);
        Assert.EndsWith("Battle Finished! Player Lose!", battle.broadcast.text);
        Assert.False(battle.winMusic.isPlaying);
        Scenes.Frames(30);
        Assert.True(battle.failUI.activeSelf);
        Assert.Equal("Battle", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// The battle-start effects of items 1, 2, 3, 15, 32 and 46 land before the first panel is
    /// drawn: 115 ATK, 37 DEF, three Immortal stacks, 1350 HP and a Tired effect of 0.4.
    /// </summary>
    [Fact]
    public void BattleBeginItemsAreShownInTheFirstStatus()
    {
        Scenes.BattleScene battle = Game.Battle(1, new[] { 1, 2, 3, 15, 32, 46 });

        Assert.StartsWith("ATK: 115\nDEF: 37\n", battle.playerStatusText.text);
        Assert.Contains("\nImmortal: 3\n", battle.playerStatusText.text);
        Assert.Equal("PlayerHP:1350/1350", battle.playerHP.text);
        Assert.Equal(0.4f, battle.playerStatus.buffs[(int)BuffNames.Tired].effect, 4);
        Assert.StartsWith("ATK: 100\nDEF: 20\n", battle.enemyStatusText.text);
    }
}

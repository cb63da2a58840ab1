/*
 * Tests each item skill either by calling its hooks directly on a fresh battle's actors or by
 * equipping it through Game.Battle and playing attacks. The worked numbers start from 100 ATK and
 * the enemy's 1000 HP and 20 DEF.
 */
using Buffs;
using Equipments;
using Xunit;

/// <summary>
/// The equipment skills, grouped by the shape of their rule.
/// </summary>
public class EquipmentTests
{
    /// <summary>
    /// Each threshold bonus is added on the first check that meets its condition and removed by the
    /// same amount on the first check that fails, so repeated checks change nothing. ATK of 145 or
    /// 190 falls back to 100 once the holder is at 899 HP or the other actor at 10. JingDiDeShiTou
    /// adds 20 only while the other actor has Injured. BanJia adds 50 at DEF 151 but not at 150,
    /// whichever hook runs. Item 10's crit chance reads 0.02 after one round and again after two.
    /// </summary>
    [Fact]
    public void ThresholdBonusesAddOnceAndRemoveTheSameAmountOnce()
    {
        Scenes.BattleScene battle = Game.Battle(1);
        Actor.ActorStatus holder = battle.playerStatus;
        Actor.ActorStatus other = battle.enemyStatus;

        ShengGuangHuJing armguard = new ShengGuangHuJing(1);
        armguard.SkillJudgeWhenTurnBegin(holder, other);
        armguard.SkillJudgeWhenTurnBegin(holder, other);
        Assert.Equal(145, holder.atk);
        holder.nowHP = 899;
        armguard.SkillJudgeWhenTurnBegin(holder, other);
        armguard.SkillJudgeWhenTurnBegin(holder, other);
        Assert.Equal(100, holder.atk);

        TeZhiXiaoDao knife = new TeZhiXiaoDao(2);
        knife.SkillJudgeWhenTurnBegin(holder, other);
        knife.SkillJudgeWhenTurnBegin(holder, other);
        Assert.Equal(190, holder.atk);
        other.nowHP = 10;
        knife.SkillJudgeWhenTurnBegin(holder, other);
        knife.SkillJudgeWhenTurnBegin(holder, other);
        Assert.Equal(100, holder.atk);

        JingDiDeShiTou salt = new JingDiDeShiTou(1);
        salt.SkillJudgeWhenTurnBegin(holder, other);
        Assert.Equal(100, holder.atk);
        other.buffs[(int)BuffNames.Injured].ttl = 1;
        salt.SkillJudgeWhenTurnBegin(holder, other);
        salt.SkillJudgeWhenTurnBegin(holder, other);
        Assert.Equal(120, holder.atk);
        other.buffs[(int)BuffNames.Injured].ttl = 0;
        salt.SkillJudgeWhenTurnBegin(holder, other);
        Assert.Equal(100, holder.atk);

        BanJia plate = new BanJia(1);
        holder.def = 151;
        plate.SkillJudgeWhenBattleBegin(holder);
        plate.SkillJudgeWhenTurnBegin(holder, other);
        Assert.Equal(150, holder.atk);
        holder.def = 150;
        plate.SkillJudgeWhenTurnBegin(holder, other);
        plate.SkillJudgeWhenBattleBegin(holder);
        Assert.Equal(100, holder.atk);

        battle = Game.Battle(1, new[] { 10 });
        Game.Sure(battle.playerStatus, false, false);
        Game.Sure(battle.enemyStatus, false, false);
        Game.Turn(battle, true);
        Game.Turn(battle, false);
        Assert.Equal(0.02f, battle.playerStatus.criticalChance);
        Game.Turn(battle, true);
        Game.Turn(battle, false);
        Assert.Equal(0.02f, battle.playerStatus.criticalChance);
    }

    /// <summary>
    /// At DEF 200, item 23 raises ATK to 150 in time for the same hit, which takes 130 after the
    /// enemy's 20 DEF.
    /// </summary>
    [Fact]
    public void PlateArmorChangesTheAttackBeingBuilt()
    {
        Scenes.BattleScene battle = Game.Battle(1, new[] { 23 });
        Game.Sure(battle.playerStatus, true, false);
        Game.Sure(battle.enemyStatus, false, false);

        battle.playerStatus.def = 200;
        Game.Exchange(battle, true);
        Assert.Equal(150, battle.playerStatus.atk);
        Assert.Equal(870, battle.enemyStatus.nowHP);
    }

    /// <summary>
    /// With seven copies of item 44, the player's second attack takes 280 instead of 80 and the
    /// third is back to 80, so the count restarts. Item 14 fires on the second landed attack,
    /// taking 120 and giving its holder one Tired stack. After two misses the third attack is the
    /// one that fires, so misses do not count. LunHuiMiaoBiao reaches 3000 HP, 400 ATK and 220 DEF
    /// after eight turn starts.
    /// </summary>
    [Fact]
    public void CountersFireAtTheirMarkAndStartAgain()
    {
        Scenes.BattleScene battle = Game.Battle(1, Game.Copies(44, 7));
        Game.Sure(battle.playerStatus, true, false);
        Game.Sure(battle.enemyStatus, false, false);
        Game.Turn(battle, true);
        Game.Turn(battle, false);
        Game.Turn(battle, true);
        Assert.Equal(1000 - 80 - 280, battle.enemyStatus.nowHP);
        Game.Turn(battle, false);
        Game.Turn(battle, true);
        Assert.Equal(1000 - 80 - 280 - 80, battle.enemyStatus.nowHP);

        battle = Game.Battle(1, new[] { 14 });
        Game.Sure(battle.playerStatus, true, false);
        Game.Sure(battle.enemyStatus, false, false);
        Game.Turn(battle, true);
        Game.Turn(battle, false);
        Game.Turn(battle, true);
        Assert.Equal(1000 - 80 - 120, battle.enemyStatus.nowHP);
        Assert.Equal(1, battle.playerStatus.buffs[(int)BuffNames.Tired].ttl);

        battle = Game.Battle(1, new[] { 14 });
        Game.Sure(battle.playerStatus, false, false);
        Game.Sure(battle.enemyStatus, false, false);
        Game.Turn(battle, true);
        Game.Turn(battle, false);
        Game.Turn(battle, true);
        Assert.Equal(0, battle.playerStatus.buffs[(int)BuffNames.Tired].ttl);
        battle.playerStatus.hitRate = 1;
        Game.Turn(battle, false);
        Game.Turn(battle, true);
        Assert.Equal(1000 - 120, battle.enemyStatus.nowHP);
        Assert.Equal(1, battle.playerStatus.buffs[(int)BuffNames.Tired].ttl);

        LunHuiMiaoBiao samsara = new LunHuiMiaoBiao(3);
        for (int turn = 0; turn < 8; turn++)
        {
            samsara.SkillJudgeWhenTurnBegin(battle.enemyStatus, battle.playerStatus);
        }
        Assert.Equal(20, samsara.counter);
        Assert.Equal(3000, battle.enemyStatus.maxHP);
        Assert.Equal(400, battle.enemyStatus.atk);
        Assert.Equal(220, battle.enemyStatus.def);
    }

    /// <summary>
    /// The enemy's item 11 cancels the player's forced crits through the fourth exchange. The fifth
    /// lands in full: 120 less 20 DEF takes 100.
    /// </summary>
    [Fact]
    public void RavensFeatherCancelsThreeLandedCrits()
    {
        Scenes.BattleScene battle = Game.Battle(1, null, new[] { 11 });
        Game.Sure(battle.playerStatus, false, true);
        battle.enemyStatus.ddg = 0;

        Game.Exchange(battle, true);
        battle.playerStatus.hitRate = 1;
        Game.Exchange(battle, true);
        Game.Exchange(battle, true);
        Game.Exchange(battle, true);
        Assert.Equal(1000, battle.enemyStatus.nowHP);
        Game.Exchange(battle, true);
        Assert.Equal(900, battle.enemyStatus.nowHP);
    }

    /// <summary>
    /// Item 40's hit takes 137 and costs its holder 50 HP. Two copies of item 33 make a hit take
    /// 120. Item 37 takes 130 on the first hit and 30 on the second.
    /// </summary>
    [Fact]
    public void HitDamageItemsChangeTheDamageDealt()
    {
        Scenes.BattleScene battle = Game.Battle(1, new[] { 40 });
        Game.Sure(battle.playerStatus, true, false);
        battle.enemyStatus.ddg = 0;
        Game.Exchange(battle, true);
        Assert.Equal(1000 - 137, battle.enemyStatus.nowHP);
        Assert.Equal(950, battle.playerStatus.nowHP);

        battle = Game.Battle(1, new[] { 33, 33 });
        Game.Sure(battle.playerStatus, true, false);
        battle.enemyStatus.ddg = 0;
        Game.Exchange(battle, true);
        Assert.Equal(1000 - 120, battle.enemyStatus.nowHP);

        battle = Game.Battle(1, new[] { 37 });
        Game.Sure(battle.playerStatus, true, false);
        battle.enemyStatus.ddg = 0;
        Game.Exchange(battle, true);
        Assert.Equal(1000 - 130, battle.enemyStatus.nowHP);
        Game.Exchange(battle, true);
        Assert.Equal(870 - 30, battle.enemyStatus.nowHP);
    }

    /// <summary>
    /// At 601 HP with every buff at 2 stacks, the first enemy hit clears nothing. The second clears
    /// every slot on both actors except 2 and 5. Bleeding set back to 2 survives the next hit, so
    /// each threshold fires once, and at 199 HP the following hit clears again.
    /// </summary>
    [Fact]
    public void GoldenMissaClearsStatusesOnceAtEachThreshold()
    {
        Scenes.BattleScene battle = Game.Battle(1, new[] { 49 });
        Game.Sure(battle.enemyStatus, true, false);
        battle.playerStatus.ddg = 0;
        battle.enemyStatus.atk = 60;
        battle.playerStatus.nowHP = 601;

        foreach (Actor.ActorStatus status in new[] { battle.playerStatus, battle.enemyStatus })
        {
            foreach (Buff buff in status.buffs)
            {
                buff.ttl = 2;
            }
        }
        Game.Exchange(battle, false);
        Assert.Equal(2, battle.playerStatus.buffs[(int)BuffNames.Blooding].ttl);
        Game.Exchange(battle, false);
        foreach (Actor.ActorStatus status in new[] { battle.playerStatus, battle.enemyStatus })
        {
            Assert.Equal(new[] { 0, 0, 2, 0, 0, 2, 0, 0 }, System.Array.ConvertAll(status.buffs, buff => buff.ttl));
        }

        battle.playerStatus.buffs[(int)BuffNames.Blooding].ttl = 2;
        Game.Exchange(battle, false);
        Assert.Equal(2, battle.playerStatus.buffs[(int)BuffNames.Blooding].ttl);
        battle.playerStatus.nowHP = 199;
        Game.Exchange(battle, false);
        Assert.Equal(0, battle.playerStatus.buffs[(int)BuffNames.Blooding].ttl);
    }

    /// <summary>
    /// The items' state is dirtied by hand and by two crits, which raise the crit rate to 1.4.
    /// Reloading Battle and waiting frames must give feather three charges, plate an untriggered
    /// flag and knell a zero counter, with 100 ATK and a 1.2 crit rate, all checked after one
    /// exchange in the new battle.
    /// </summary>
    [Fact]
    public void EachBattleStartsFromClearedItemState()
    {
        Scenes.BattleScene battle = Game.Battle(1, new[] { 11, 23, 31, 44 });
        DuYaDeYuMao feather = (DuYaDeYuMao)PlayerData.Instance.EquipmentList[10];
        BanJia plate = (BanJia)PlayerData.Instance.EquipmentList[22];
        SangZhong knell = (SangZhong)PlayerData.Instance.EquipmentList[43];
        feather.triggerNum = 0;
        plate.isTriggered = true;
        knell.counter = 15;
        Game.Sure(battle.playerStatus, true, true);
        Game.Sure(battle.enemyStatus, true, false);
        Game.Exchange(battle, true);
        Game.Exchange(battle, true);
        Assert.Equal(1.4f, battle.playerStatus.critRate, 4);

        battle.main.SceneLoadScript.LoadScene("Battle");
        Scenes.Frames(8);
        battle = Scenes.Battle;
        Game.Sure(battle.playerStatus, true, false);
        Game.Sure(battle.enemyStatus, true, false);
        Game.Exchange(battle, true);

        Assert.Equal(3, feather.triggerNum);
        Assert.False(plate.isTriggered);
        Assert.Equal(0, knell.counter);
        Assert.Equal(100, battle.playerStatus.atk);
        Assert.Equal(1.2f, battle.playerStatus.critRate, 4);
    }
}

using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// +1200 max HP per copy at battle start. Every turn that begins below half HP, adds 1 each to
    /// the holder's Fragile and Tired counts.
    /// </summary>
    public class ShengGuangKaiJia : Equipment
    {

        public ShengGuangKaiJia(int counts) {
            id = 43;
            name = "Armor of Light";
            description = "Each Armor of Light will increase your HP by 1200 at the beginning. But you will get Fatigued and Fragile when you lose over 50% of your HP.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.maxHP += 1200*counts;
            actorStatus.nowHP = actorStatus.maxHP;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            // The half is truncated: maxHP 1001 gives 500, so 500 HP does not qualify and 499
            // does.
            if(equipmentHolder.nowHP < (int)(equipmentHolder.maxHP * 0.5f))
            {
                equipmentHolder.buffs[(int)Buffs.BuffNames.Fragile].AddTTL(1);
                equipmentHolder.buffs[(int)Buffs.BuffNames.Tired].AddTTL(1);
            }
        }
    }
}

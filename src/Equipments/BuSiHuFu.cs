using static AttackMessages.AttackResultMessage;
using AttackMessages;
using UnityEngine;

namespace Equipments
{
    /// <summary>
    /// Adds 3 to the holder's Undying count at battle start. The amount does not depend on counts.
    /// </summary>
    public class BuSiHuFu : Equipment
    {

        public BuSiHuFu(int counts) {
            id = 46;
            name = "Oracle of Ribirth";
            description = "Possession of Oracle of Rebirth will increase your Immortal count by 3 in the beginning of a battle.";
            this.counts = counts;
            
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.buffs[(int)Buffs.BuffNames.Undying].AddTTL(3);
        }
    }
}

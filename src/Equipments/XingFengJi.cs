/*
 * At battle start, lowers the effect value of the holder's own Tired buff by 0.1 per copy, so two
 * copies subtract 0.2.
 */
using UnityEngine;

namespace Equipments
{   
    public class XingFengJi : Equipment
    {
        public XingFengJi(int counts)
        {
            id = 15;
            name = "Laudanum";
            description = "Each Laudanum will decrease 10% of the effect of being Fatigued.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.buffs[(int)Buffs.BuffNames.Tired].effect -= 0.1f * counts;
        }
    }
}

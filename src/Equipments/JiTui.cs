/*
 * At battle start, adds 250 per copy to both maxHP and nowHP, so the extra health arrives filled
 * rather than empty.
 */
using UnityEngine;

namespace Equipments
{   
    public class JiTui : Equipment
    {
        public JiTui(int counts)
        {
            id = 3;
            name = "McWing";
            description = "Your HP will be increased by 250 if you have McWing.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.maxHP += (250 * counts);
            actorStatus.nowHP += (250 * counts);
        }
    }
}

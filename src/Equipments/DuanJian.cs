/*
 * At battle start, adds 15 ATK per copy to the holder, so two copies add 30; it has no other
 * hooks.
 */
using UnityEngine;

namespace Equipments
{   
    public class DuanJian : Equipment
    {
        public DuanJian(int counts)
        {
            id = 1;
            name = "Shortsword";
            description = "Each Shortsword will increase your ATK by 15.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.atk += (15 * counts);
        }
    }
}

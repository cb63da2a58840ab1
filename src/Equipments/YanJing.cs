/*
 * At battle start, raises the holder's hitRate by 0.02 per copy, so three copies add 0.06; it has
 * no other hooks.
 */
using UnityEngine;

namespace Equipments
{   
    public class YanJing : Equipment
    {
        public YanJing(int counts)
        {
            id = 4;
            name = "Glasses";
            description = "Each Glasses will increase your Hit Rate by 2%.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.hitRate += 0.02f * counts;
        }
    }
}

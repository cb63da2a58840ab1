/*
 * At battle start, raises the holder's ddg by 0.02 per copy, so five copies add 0.1; it has no
 * other hooks.
 */
using UnityEngine;

namespace Equipments
{   
    public class XueZi : Equipment
    {
        public XueZi(int counts)
        {
            id = 18;
            name = "Boots";
            description = "Each Boots will increase your Dodge Chance by 2%.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.ddg += counts * .02f;
        }
    }
}

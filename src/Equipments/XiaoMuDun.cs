/*
 * At battle start, adds 7 DEF per copy to the holder, so three copies add 21; it has no other
 * hooks.
 */
using UnityEngine;

namespace Equipments
{   
    public class XiaoMuDun : Equipment
    {
        public XiaoMuDun(int counts)
        {
            id = 2;
            name = "Wooden Shield";
            description = "Each Wooden Shield will increase your DEF by 7.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.def += (7 * counts);
        }
    }
}

/*
 * At battle start, raises the holder's critRate by 0.2 per copy, so three copies add 0.6; it has
 * no per-hit logic.
 */
using UnityEngine;

namespace Equipments
{   
    public class ChuanJiaDan : Equipment
    {
        public ChuanJiaDan(int counts)
        {
            id = 6;
            name = "AP Bullet";
            description = "Each AP Bullet will increase your Critical Multiplier by 20%";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.critRate += 0.2f * counts;
        }
    }
}

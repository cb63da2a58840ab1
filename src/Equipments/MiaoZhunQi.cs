/*
 * At battle start, raises the holder's criticalChance by 0.05 per copy, so four copies add 0.2; it
 * reacts to nothing else.
 */
using UnityEngine;

namespace Equipments
{   
    public class MiaoZhunQi : Equipment
    {
        public MiaoZhunQi(int counts)
        {
            id = 5;
            name = "Scope";
            description = "Each Scope will increase your Critical Chance by 5%.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.criticalChance += 0.05f * counts;
        }
    }
}

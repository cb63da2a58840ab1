/*
 * Equipment that, at battle start, adds 100 max HP and 10 defence per copy, then sets current HP
 * to the new maximum, refilling any loss.
 */
using static AttackMessages.AttackResultMessage;
using AttackMessages;
using UnityEngine;

namespace Equipments
{
    public class ShouHuZheZhiDun : Equipment
    {

        public ShouHuZheZhiDun(int counts) {
            id = 32;
            name = "Guardian Shield";
            description = "Each Guardian Shield will increase your HP by 100 and DEF by 10 in the beginning of the battle.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            actorStatus.maxHP += 100 * counts;
            actorStatus.nowHP = actorStatus.maxHP;
            actorStatus.def += 10 * counts;
        }
    }
}

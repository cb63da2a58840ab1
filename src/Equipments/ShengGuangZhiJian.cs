/*
 * Equipment that trades crits for healing: it sets the holder's crit chance far below zero at
 * battle start, and after each landed, undodged attack it heals 20% per copy of that attack's
 * damage.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class ShengGuangZhiJian : Equipment
    {


        public ShengGuangZhiJian(int counts) {
            id = 41;
            name = "Sword of Light";
            description = "You can leech 20% of the damage you deal for each Sword of Light you have, but you cannot make a critical hit anymore.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            // This assigns the value instead of subtracting, so crit chance added before this call
            // is discarded.
            actorStatus.criticalChance = -1000f;
        }


        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if (!attackResultMessage.isDodge && attackResultMessage.isHit)
            {
                attackResultMessage.attackerStatus.ChangeNowHp((int)(0.2f * counts * attackResultMessage.damage));
            }
        }
    }
}

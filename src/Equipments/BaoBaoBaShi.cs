/*
 * Equipment that stacks crit chance and critRate on the holder at each turn start, and strips the
 * stacked amounts after a landed, undodged crit. The two accumulators record exactly what was
 * added, so the removal undoes only this item's share.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class BaoBaoBaShi : Equipment
    {
        public float critChanceAccumulated;
        public float critRateAccumulated;

        public BaoBaoBaShi(int counts) {
            id = 47;
            name = "Baby Bus";
            description = "Possession of Baby Bus will increase both of your critical chance and critical multiplier by 15% every round. Its effect will be reset after you deal a critical damage.";
            this.counts = counts;
            critChanceAccumulated = 0f;
            critRateAccumulated = 0f;
        }

        public override void Reset()
        {
            critChanceAccumulated = 0f;
            critRateAccumulated = 0f;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            // Adds a fixed 0.15 per turn; counts does not scale it.
            critChanceAccumulated += 0.15f;
            critRateAccumulated += 0.15f;
            equipmentHolder.criticalChance += 0.15f;
            equipmentHolder.critRate += 0.15f;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if (!attackResultMessage.isDodge&&attackResultMessage.isHit&&attackResultMessage.isCrit)
            {
                // Three turns without a crit stack 0.45 of each; a crit then removes 0.45 from
                // both.
                attackResultMessage.attackerStatus.criticalChance -= critChanceAccumulated;
                attackResultMessage.attackerStatus.critRate -= critRateAccumulated;
                critChanceAccumulated = 0;
                critRateAccumulated = 0;
            }
        }
    }
}

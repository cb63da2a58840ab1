/*
 * Equipment whose damage total and trigger sit in different hooks: damage is added after an attack
 * finishes, and the hitting hook checks the total.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// Sums landed damage. The first landed hit after the total passes 1000 adds 5 to Injured and
    /// restarts the count. counts does not scale this.
    /// </summary>
    public class ShaZhuDao : Equipment
    {
        public int damageAccumulated;

        public ShaZhuDao(int counts) {
            id = 29;
            name = "Hand Axe";
            description = "If you have Hand Axe: Every time you accumutively deal 1000 damage, the next damage will increase enemy's Wounded count by 5.";
            this.counts = counts;
            damageAccumulated = 0;
        }


        public override void Reset()
        {
            damageAccumulated = 0;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if (attackResultMessage.isHit && !attackResultMessage.isDodge)
            {
                // Only landed, undodged attacks add their damage.
                damageAccumulated += attackResultMessage.damage;
            }
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            // The total must be more than 1000, so exactly 1000 does not fire. Example: hits of
            // 400, 400 and 300 total 1100, so the next landed hit adds 5 Injured.
            if (hittedMessage.isHit && !hittedMessage.isDodge && damageAccumulated > 1000)
            {
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Injured].AddTTL(5);
                // Any excess over 1000 is dropped when the total resets.
                damageAccumulated = 0;
            }
        }
    }
}

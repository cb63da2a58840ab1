/*
 * Equipment that changes the strength of the defender's Poisoning rather than its count.
 * isTakingEffect lets it run once until Reset, even if the first attack missed.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// Adds 0.02 per copy to the defender's Poisoning effect, once per battle, when the first attack
    /// finishes.
    /// </summary>
    public class ShePi : Equipment
    {
        public bool isTakingEffect;

        public ShePi(int counts) {
            id = 38;
            name = "Serpant Plate";
            description = "The Serpant Plate will increase the effect of enemy's Poisoned status by 2%.";
            isTakingEffect = false;
            this.counts = counts;
        }


        public override void Reset()
        {
            isTakingEffect = false;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            if (!isTakingEffect)
            {
                // Raises that buff's effect, which Poisoning multiplies by current HP. With 2
                // copies it goes from 0.05 to 0.09, so a defender at 1000 HP loses 90 per tick.
                attackResultMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Poisoning].effect += 0.02f * counts;
                isTakingEffect = true;
            }
        }
    }
}

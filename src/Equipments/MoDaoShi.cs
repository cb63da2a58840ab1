/*
 * Equipment that acts after an attack finishes. Each copy rolls on its own, so several Blooding
 * counts can be added at once.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// On a landed crit, each copy rolls 70% to add 1 to the defender's Blooding count.
    /// </summary>
    public class MoDaoShi : Equipment
    {

        public MoDaoShi(int counts) {
            id = 34;
            name = "Whetstone";
            description = "Each Whetstone has a 70% chance to increase enemy's Bleeding count by 1 after you deal a critical damage.";
            this.counts = counts;
        }


        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            // All three conditions are needed: the attack hit, was not dodged, and was a crit.
            if (attackResultMessage.isHit && !attackResultMessage.isDodge&& attackResultMessage.isCrit)
            {
                // With 2 copies a crit adds between 0 and 2 counts, 1.4 on average.
                for (int i = 1; i <= counts; i++)
                {
                    if (Random.value < 0.7f)
                    {
                        attackResultMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Blooding].AddTTL(1);
                    }
                }
            }
        }
    }
}

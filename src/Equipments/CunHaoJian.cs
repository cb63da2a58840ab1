/*
 * Carries a flag from one attack to the next. A landing critical sets the flag when its attack
 * finishes, and while the flag is set each hit of the following attack gains damage based on the
 * defender's maxHP.
 */
using UnityEngine;

namespace Equipments
{   
    public class CunHaoJian : Equipment
    {
        /// <summary>
        /// True only if the most recently finished attack landed as a critical; any other result or
        /// Reset clears it.
        /// </summary>
        bool lastAttackIsCrit;

        public CunHaoJian(int counts)
        {
            id = 7;
            name = "The Best Sword";
            description = "Each The Best Sword will add an additional damage equal to 1% of enemy's max HP to your next attack when you do a critical hit.";
            this.counts = counts;
            lastAttackIsCrit = false;
        }

        public override void Reset()
        {
            lastAttackIsCrit = false;
        }

        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {   
            if(lastAttackIsCrit)
            {
                // Adds one percent of maxHP per copy; whether the current hit is itself critical
                // is not checked.
                hittedMessage.damage += hittedMessage.defenderStatus.maxHP * counts / 100;
            }
        }

        public override void SkillJudgeWhileAttackFinish(AttackMessages.AttackResultMessage attackResultMessage)
        {
            if(attackResultMessage.isCrit && attackResultMessage.isHit && !attackResultMessage.isDodge)
            {
                lastAttackIsCrit = true;
            }
            else
            {
                lastAttackIsCrit = false;
            }
        }
    }
}

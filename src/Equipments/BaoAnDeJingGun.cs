/*
 * Equipment that raises the holder's critRate by 0.1 per copy on each crit that lands undodged,
 * keeping the running total in effect. It removes the whole total on the first landed hit that is
 * not a crit.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class BaoAnDeJingGun : Equipment
    {
        public bool isTakingEffect;
        public float effect;

        public BaoAnDeJingGun(int counts) {
            id = 31;
            name = "Baoan's Boton";
            description = "Each Baoan's Baton will increase your critical multiplier by 10% every time you critically hit the enemy. The effect will be reset after a non-critical damage.";
            this.counts = counts;
            isTakingEffect = false;
        }


        public override void Reset()
        {
            isTakingEffect = false;
            effect = 0;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (hittedMessage.isHit && !hittedMessage.isDodge && hittedMessage.isCrit)
            {
                effect += 0.1f*counts;
                hittedMessage.attackerStatus.critRate += 0.1f*counts;
            }else if(hittedMessage.isHit && !hittedMessage.isDodge && !hittedMessage.isCrit)
            {
                // Example with 2 copies: three crits add 0.6, then a plain hit subtracts 0.6 and
                // zeroes the total. Misses and dodges leave it unchanged.
                hittedMessage.attackerStatus.critRate -= effect;
                effect = 0;
            }
        }
    }
}

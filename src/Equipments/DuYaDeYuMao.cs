/*
 * Cancels landing critical hits taken by the holder until its budget of triggers runs out, and
 * Reset refills that budget.
 */
using UnityEngine;

namespace Equipments
{   
    public class DuYaDeYuMao : Equipment
    {
        /// <summary>
        /// Set to three whatever counts is, so extra copies do not add more cancellations.
        /// </summary>
        public int triggerNum;

        public DuYaDeYuMao(int counts)
        {
            id = 11;
            name = "Raven's Feather";
            description = "The first three critical hit damage your enemy does to you will be cancelled if you have Raven's Feather.";
            triggerNum = 3;
            this.counts = counts;
        }

        public override void Reset()
        {
            triggerNum = 3;
        }

        public override void SkillJudgeWhileBeingHitted(AttackMessages.HittedMessage hittedMessage)
        {
            if(triggerNum > 0 && hittedMessage.isHit && !hittedMessage.isDodge && hittedMessage.isCrit)
            {
                // Sets the whole hit's damage to zero; the fourth landing critical goes through
                // unchanged.
                hittedMessage.damage = 0;
                triggerNum -= 1;
            }
        }
    }
}

using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// Adds 0.07 crit chance per copy while the attacker's own Tired has a count left. It removes
    /// the bonus once that count is gone.
    /// </summary>
    public class ZuiQuanMiJi : Equipment
    {
        /// <summary>
        /// Marks that the bonus is on the attacker, so it is added and removed only once per change
        /// of the Tired state.
        /// </summary>
        public bool isTriggered;
        public ZuiQuanMiJi(int counts) {
            id = 35;
            name = "The Secret of Drunken Master";
            description = "Each The Secret of Drunken Master will increase critical chance by 7%.";
            this.counts = counts;
            isTriggered = false;
        }


        public override void Reset()
        {
            isTriggered = false;
        }

        /// <summary>
        /// Checked only when getting ready to attack, so the bonus follows Tired as it was at that
        /// moment.
        /// </summary>
        public override void SkillJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {
            if (attackMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Tired].isHasTTL() && !isTriggered)
            {
                attackMessage.attackerStatus.criticalChance += 0.07f * counts;
                // attackStatus is changed together with the actor so the attack being built uses
                // the same chance.
                attackMessage.attackStatus.criticalChance += 0.07f * counts;
                isTriggered = true;
            }else if(!attackMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Tired].isHasTTL() && isTriggered)
            {
                attackMessage.attackerStatus.criticalChance -= 0.07f * counts;
                attackMessage.attackStatus.criticalChance -= 0.07f * counts;
                isTriggered = false;
            }
        }
    }
}

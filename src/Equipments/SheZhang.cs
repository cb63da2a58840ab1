using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// After each attack, runs the defender's Poisoning turn-start tick one extra time.
    /// </summary>
    public class SheZhang : Equipment
    {

        public SheZhang(int counts) {
            id = 48;
            name = "Yuan-ti Scepter";
            description = "Every time your turn ends, possession of Yuan-ti Scepter will decrease the enemy's HP by 5% if he is Poisoned.";
            this.counts = counts;
        }


        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            // This fires even on a miss. It uses up a Poisoning count and deals that tick's damage.
            attackResultMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Poisoning].BuffJudgeWhenTurnBegin(attackResultMessage.defenderStatus);
        }
    }
}

/*
 * Equipment that changes the damage of the holder's outgoing hits by comparing current HP. For
 * each copy, it adds 5% of the defender's current HP when the defender has at least as much HP as
 * the holder, and otherwise subtracts 50.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class JuRenShaShou : Equipment
    {

        public JuRenShaShou(int counts)
        {
            id = 37;
            name = "Odds Evener";
            description = "Each Odds Evener will: give an additional damage equal to 5% of enemy's current HP if his HP is more than yours; or, decrease your damage by 50 if his HP is less than yours.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (hittedMessage.defenderStatus.nowHP >= hittedMessage.attackerStatus.nowHP)
            {
                // Example with 2 copies and the defender at 3000 HP: adds 300. A tie in HP also
                // takes this branch.
                hittedMessage.damage += (int)(hittedMessage.defenderStatus.nowHP * 0.05f * counts);
            }
            else
            {
                hittedMessage.damage -= 50 * counts;
            }
        }
    }
}

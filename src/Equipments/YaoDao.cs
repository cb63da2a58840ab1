/*
 * Equipment that adds 2% of the holder's max HP per copy to the damage of each outgoing hit, with
 * no hit or dodge check. For example, 3 copies at 5000 max HP add 300.
 */
using static AttackMessages.AttackResultMessage;
using AttackMessages;
using UnityEngine;

namespace Equipments
{
    public class YaoDao : Equipment
    {

        public YaoDao(int counts) {
            id = 33;
            name = "Muramasa";
            description = "Each Muramasa will give an additional damage equal to 2% of your max HP to your damage.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            hittedMessage.damage += (int)(0.02f * counts * hittedMessage.attackerStatus.maxHP);
        }
    }
}

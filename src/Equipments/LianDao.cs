/*
 * After an attack lands and is not dodged, heals the attacker through ChangeNowHp by 5% of the
 * attack's damage per copy.
 */
using UnityEngine;

namespace Equipments
{   
    public class LianDao : Equipment
    {
        public LianDao(int counts)
        {
            id = 19;
            name = "Scythe";
            description = "You can leech 5% of the damage you make for each Scythe you have.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileAttackFinish(AttackMessages.AttackResultMessage attackResultMessage)
        {
            if(attackResultMessage.isHit && !attackResultMessage.isDodge)
            {
                // The int cast truncates toward zero, so 15 damage with one copy heals 0 and 200
                // damage with two copies heals 20.
                attackResultMessage.attackerStatus.ChangeNowHp((int)(0.05f * counts * attackResultMessage.damage));
            }
        }
    }
}

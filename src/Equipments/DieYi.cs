/*
 * Adds damage to each hit while the attacker's own Swift buff reports isHasTTL.
 */
using UnityEngine;

namespace Equipments
{   
    public class DieYi : Equipment
    {
        public DieYi(int counts)
        {
            id = 17;
            name = "Butterfly Wings";
            description = "Each Butterfly Wing will give an additional damage equal to 1% of enemy's max HP is you are Agile.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            if(hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Swift].isHasTTL())
            {
                // One percent of the defender's maxHP per copy, so 1500 maxHP with two copies adds
                // 30; isHit and isDodge are not checked.
                hittedMessage.damage += hittedMessage.defenderStatus.maxHP * counts / 100;
            }
        }
    }
}

/*
 * Adds bonus damage to a hit when isHasTTL is true for both the defender's Tired buff and its
 * Fragile buff, scaling with the number of copies held.
 */
using UnityEngine;

namespace Equipments
{   
    public class BuWaWa : Equipment
    {
        public BuWaWa(int counts)
        {
            id = 13;
            name = "Doll Chucky";
            description = "Each Doll Chucky will give an additional damage equal to 1% of enemy's max HP if he is both fatigued and fragile.";
            this.counts = counts;
        }


        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            var isTired = hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Tired].isHasTTL();
            var isFragile = hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Fragile].isHasTTL();
            if(isTired && isFragile)
            {
                // One percent of the defender's maxHP per copy, so maxHP 1000 with two copies adds
                // 20; isHit and isDodge are not checked here.
                hittedMessage.damage += hittedMessage.defenderStatus.maxHP * counts / 100;
            }
        }
    }
}

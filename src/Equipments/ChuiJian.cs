/*
 * Gives the defender a chance of extra Poisoning turns each time the holder's attack lands and is
 * not dodged, with one roll per copy.
 */
using UnityEngine;

namespace Equipments
{   
    public class ChuiJian : Equipment
    {
        public ChuiJian(int counts)
        {
            id = 21;
            name = "Poisoned Blowgun";
            description = "Each Poisoned Blowgun has 30% chance to increase enemy's Poisoned count by 1 after you hit him.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            if(!hittedMessage.isDodge && hittedMessage.isHit)
            {
                // Each copy rolls on its own, so two copies add zero, one or two Poisoning turns,
                // about 0.6 on average.
                for(int i = 1; i <= counts; i++)
                {
                    if(Random.value < 0.3f)
                    {
                        hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Poisoning].AddTTL(1);
                    }
                }
            }
        }
    }
}

/*
 * Gives the defender a chance of extra Blooding turns each time the holder's attack lands and is
 * not dodged, with one roll per copy.
 */
using UnityEngine;

namespace Equipments
{   
    public class CaiDao : Equipment
    {
        public CaiDao(int counts)
        {
            id = 20;
            name = "Butcher Knife";
            description = "Each Butcher's Knife has 30% chance to increase enemy's Bleeding count by 1 after you hit him.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            if(!hittedMessage.isDodge && hittedMessage.isHit)
            {
                // Each copy rolls on its own, so three copies add from zero to three Blooding
                // turns, about 0.9 on average.
                for(int i = 1; i <= counts; i++)
                {
                    if(Random.value < 0.3f)
                    {
                        hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Blooding].AddTTL(1);
                    }
                }
                
            }
        }
    }
}

/*
 * When the holder takes a landing critical hit, each copy has its own 20% chance to add one turn
 * of Swift to the holder.
 */
using UnityEngine;

namespace Equipments
{   
    public class DaXueZi : Equipment
    {
        public DaXueZi(int counts)
        {
            id = 16;
            name = "Giant Boots";
            description = "After you are critically damaged, each Giant Boots will increase your Haste count by 1 in a chance of 20%.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileBeingHitted(AttackMessages.HittedMessage hittedMessage)
        {
            if(hittedMessage.isHit && !hittedMessage.isDodge && hittedMessage.isCrit)
            {
                for(int i = 0; i < counts; i++)
                {
                    if (Random.value < 0.2f )
                    {
                        // In this hook defenderStatus is the holder, because the hook runs on the
                        // side being hit; two copies give up to two Swift turns.
                        hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Swift].AddTTL(1);
                    }
                }
            }
        }
    }
}

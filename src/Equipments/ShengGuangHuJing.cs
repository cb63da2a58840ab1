/*
 * At each turn start, compares the holder's nowHP with maxHP. It adds 45 ATK per copy once HP
 * reaches 90% and removes that bonus when HP falls below 90%.
 */
using UnityEngine;

namespace Equipments
{   
    public class ShengGuangHuJing : Equipment
    {
        public bool isTriggered;

        public ShengGuangHuJing(int counts)
        {
            id = 9;
            name = "Armguard of Light";
            description = "Each Armguard of Light will increase your ATK by 45 when your current HP is more than 90% of your maxHP.";
            isTriggered = false;
            this.counts = counts;
        }

        public override void Reset()
        {
            isTriggered = false;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            var percentage = (equipmentHolder.nowHP * 1.0f) / (equipmentHolder.maxHP * 1.0f);
            // The threshold is inclusive: 900 of 1000 HP qualifies and 899 does not. The flag
            // stops the bonus from stacking every turn.
            if(!isTriggered && percentage >= 0.9f)
            {
                equipmentHolder.atk += counts * 45;
                isTriggered = true;
            }
            else if(isTriggered && percentage < 0.9f)
            {
                isTriggered = false;
                equipmentHolder.atk -= counts * 45;
            }
        }
    }
}

/*
 * At each turn start, adds 45 ATK per copy to the holder while the opponent's HP is at least 90%
 * of its maxHP, and removes that bonus once the opponent drops below 90%.
 */
using UnityEngine;

namespace Equipments
{   
    public class TeZhiXiaoDao : Equipment
    {
        public bool isTriggered;
        public TeZhiXiaoDao(int counts)
        {
            id = 12;
            name = "Special Knife";
            description = "Each Special Knife will increase your ATK by 45 when your enemy's remaining HP is more than 90% of his max HP.";
            isTriggered = false;
            this.counts = counts;
        }

        public override void Reset()
        {
            isTriggered = false;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            // Reads the opponent's HP. For example, 950 of 1000 keeps the bonus, and the first
            // turn start below 900 removes it; the flag keeps each add paired with one remove.
            var percentage = (oppositeOne.nowHP * 1.0f) / (oppositeOne.maxHP * 1.0f);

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

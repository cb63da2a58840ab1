using UnityEngine;

namespace Equipments
{   
    public class ShengShangXianSu : Equipment
    {
        
        /// <summary>
        /// Reflects only the latest attack, because it is cleared and set again each time an attack
        /// finishes.
        /// </summary>
        public bool isTriggered;

        public ShengShangXianSu(int counts)
        {
            id = 10;
            name = "Adrenaline";
            description = "Each Adrenaline will increase the Critical Chance of your next attack by 2% if your attack this round is missed or dodged.";
            isTriggered = false;
            this.counts = counts;
        }

        public override void Reset()
        {
            isTriggered = false;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            if(isTriggered)
            {
                // Applied at each turn start while the flag is set. Three copies add 0.06.
                equipmentHolder.criticalChance += 0.02f*counts;
            }
        }

        public override void SkillJudgeWhileAttackFinish(AttackMessages.AttackResultMessage attackResultMessage)
        {
            if(isTriggered)
            {
                isTriggered = false;
            }

            // A miss and a dodge both set the flag.
            if(!attackResultMessage.isHit || attackResultMessage.isDodge)
            {
                isTriggered = true;
            }
        }
    }
}

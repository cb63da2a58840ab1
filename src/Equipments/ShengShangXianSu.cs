/*
 * Links attack end to turn start. A missed or dodged attack sets a flag, the next turn start adds
 * criticalChance, and the following attack end takes that bonus back before checking for a new
 * miss.
 */
using UnityEngine;

namespace Equipments
{   
    public class ShengShangXianSu : Equipment
    {
        
        public bool isTriggered;
        /// <summary>
        /// The amount currently added to criticalChance, kept so that exactly that much is removed
        /// later; zero means nothing is applied.
        /// </summary>
        public float effect;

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
            effect = 0;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            if(isTriggered && effect == 0)
            {
                // Applied once, at the first turn start after the flag is set. Three copies add 0.06.
                effect = 0.02f*counts;
                equipmentHolder.criticalChance += effect;
            }
        }

        public override void SkillJudgeWhileAttackFinish(AttackMessages.AttackResultMessage attackResultMessage)
        {
            if(isTriggered)
            {
                isTriggered = false;
                // The holder's next attack has used the bonus, so it is taken back.
                attackResultMessage.attackerStatus.criticalChance -= effect;
                effect = 0;
            }

            // Checked after the removal, so a miss on the boosted attack arms the bonus again for
            // the next turn start.
            if(!attackResultMessage.isHit || attackResultMessage.isDodge)
            {
                isTriggered = true;
            }
        }
    }
}

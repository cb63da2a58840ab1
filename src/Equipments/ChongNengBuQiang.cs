/*
 * Counts turn starts, and once three have passed it boosts the next landing hit and makes the
 * attacker Tired. Firing the bonus or calling Reset sets the count back to zero.
 */
using UnityEngine;

namespace Equipments
{   
    public class ChongNengBuQiang : Equipment
    {
        /// <summary>
        /// Raised by one at each turn start. It keeps growing past three until a landing hit uses
        /// it.
        /// </summary>
        int turnCounter;

        public ChongNengBuQiang(int counts)
        {
            id = 14;
            name = "Charge Rifle";
            description = "Every three rounds, each Charge Rifle will give you 50% of additional damage and also increase your Fatigued count by 1.";
            turnCounter = 0;
            this.counts = counts;
        }

        public override void Reset()
        {
            turnCounter = 0;
        }
        
        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            turnCounter += 1;
        }

        public override void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
        {
            // Fires on a hit that lands when at least three turn starts have passed, then restarts
            // the count.
            if(turnCounter >= 3 && hittedMessage.isHit && !hittedMessage.isDodge)
            {
                // Adds fifty percent of the current damage per copy, so 100 damage with two copies
                // becomes 200.
                hittedMessage.damage += hittedMessage.damage * counts * 50 / 100;
                // The attacker gains as many Tired turns as copies held.
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Tired].AddTTL(counts);
                turnCounter = 0;
            }
        }
    }
}

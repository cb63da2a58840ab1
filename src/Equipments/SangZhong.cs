/*
 * Equipment that builds a count over turns and spends it on one stronger hit. Each turn start adds
 * counts to counter, and the first landed, undodged hit after counter reaches 20 gains extra
 * damage equal to 20% of the defender's max HP.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class SangZhong : Equipment
    {
        public int counter;

        public SangZhong(int counts) {
            id = 44;
            name = "The Knell";
            description = "Each The Knell will be Tolled once each round. After the Knells being Tolled 20 times, an additional damage equal to 20% of enemy's max HP will be added to your next attack.";
            this.counts = counts;
            counter = 0;
        }


        public override void Reset()
        {
            counter = 0;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            counter+= counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (counter >= 20&& hittedMessage.isHit && !hittedMessage.isDodge)
            {
                hittedMessage.damage += (int)((0.2f) * hittedMessage.defenderStatus.maxHP);
                // Set to 0 rather than reduced by 20, so any surplus is lost. For example, 3
                // copies reach 21 after 7 turns, and the extra 1 is dropped.
                counter = 0;
            }
        }
    }
}

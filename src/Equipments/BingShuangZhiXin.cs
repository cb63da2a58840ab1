/*
 * Equipment that raises max HP at battle start, refills current HP to that maximum, and counts the
 * landed hits the holder takes. goal is set at battle start, and the counter wraps to zero each
 * time it reaches goal.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// +400 max HP per copy. Every goal-th landed hit taken adds 1 to the attacker's Dizzying count.
    /// </summary>
    public class BingShuangZhiXin : Equipment
    {
        public int counter;
        public int goal;

        public BingShuangZhiXin(int counts) {
            id = 45;
            name = "Fronzen Heart";
            description = "Each Frozen Heart will increase your HP by 400 at the beginning.If you have n Frozen Heart, then after being hit max(6 - n,3) times, enemy's Dizzy count will be increased by 1 along with your next hit.";
            this.counts = counts;
            goal = 6;
            counter = 0;
        }

        public override void Reset()
        {
            counter = 0;
            goal = 6;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            // goal is 6 minus the copy count, but never below 3: 1 copy gives 5, and 4 or more
            // copies give 3.
            goal = (6 - counts >= 3 ? 6 - counts : 3);
            actorStatus.maxHP += 400 * counts;
            // Current HP is set to the new maximum, so any earlier loss is refilled.
            actorStatus.nowHP = actorStatus.maxHP;
        }

        public override void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            if (!hittedMessage.isDodge&&hittedMessage.isHit)
            {
                counter ++;
                if (counter == goal)
                {
                    hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Dizzying].AddTTL(1);
                    counter = 0;
                }
            }
        }

    }
}

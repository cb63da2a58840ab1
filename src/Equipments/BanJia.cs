/*
 * Equipment that gives 50 attack per copy while the holder's defence is above 200 minus 50 per
 * copy, and takes the bonus back when defence is at or below that line. The same test runs at
 * battle start, at turn start, when getting ready to attack and on hitting. isTriggered records
 * whether the bonus is on, so each hook adds or removes it at most once per change. The
 * attack-stage hooks also adjust attackStatus, so the change reaches the attack in progress.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class BanJia : Equipment
    {
        public bool isTriggered=false;

        public BanJia(int counts) {
            id = 23;
            name = "Plate Armor";
            description = "If you have n Plate Armor and your DEF is higher than 200-50*n, your ATK will be increased by 50*n.";
            this.counts = counts;
            isTriggered = false;
        }

        public override void Reset()
        {
            // Only the flag is cleared; any bonus still on atk is not removed here.
            isTriggered = false;
        }

        public override void SkillJudgeWhenBattleBegin(Actor.ActorStatus actorStatus)
        {
            // With 2 copies the line is 100: def 120 adds 100 atk, and def 100 does not.
            if (actorStatus.def > 200 - 50 * counts && !isTriggered)
            {
                actorStatus.atk += 50 * counts;
                isTriggered = true;
            }
            else if (actorStatus.def <= 200 - 50 * counts && isTriggered)
            {
                isTriggered = false;
                actorStatus.atk -= 50 * counts;
            }
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            // Only the holder is read here; the opponent argument is unused.
            if (equipmentHolder.def > 200 - 50 * counts && !isTriggered)
            {
                equipmentHolder.atk += 50 * counts;
                isTriggered = true;
            }
            else if (equipmentHolder.def <= 200 - 50 * counts && isTriggered)
            {
                isTriggered = false;
                equipmentHolder.atk -= 50 * counts;
            }
        }

        public override void SkillJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {
            // Reads the def on attackerStatus but changes atk on both attackerStatus and
            // attackStatus.
            if (attackMessage.attackerStatus.def > 200 - 50 * counts && !isTriggered)
            {
                attackMessage.attackerStatus.atk += 50 * counts;
                attackMessage.attackStatus.atk += 50 * counts;
                isTriggered = true;
            }
            else if (attackMessage.attackerStatus.def <= 200 - 50 * counts && isTriggered)
            {
                isTriggered = false;
                attackMessage.attackerStatus.atk -= 50 * counts;
                attackMessage.attackStatus.atk -= 50 * counts;
            }
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (hittedMessage.attackerStatus.def > 200 - 50 * counts && !isTriggered)
            {
                hittedMessage.attackerStatus.atk += 50 * counts;
                hittedMessage.attackStatus.atk += 50 * counts;
                isTriggered = true;
            }
            else if (hittedMessage.attackerStatus.def <= 200 - 50 * counts && isTriggered)
            {
                isTriggered = false;
                hittedMessage.attackerStatus.atk -= 50 * counts;
                hittedMessage.attackStatus.atk -= 50 * counts;
            }
        }

    }
}

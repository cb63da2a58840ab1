/*
 * Equipment that applies a one-time trade of +100 attack and -500 max HP per copy on whichever
 * comes first: the holder hitting or the holder being hit. Both hooks share isTriggered, so the
 * change happens once until Reset.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class LanSeKuLou : Equipment
    {
        public bool isTriggered;
        public LanSeKuLou(int counts) {
            id = 27;
            name = "Sapphire Skull";
            description = "Each Sapphire Skull will increase your ATK by 100 but also decrease your max HP by 500.";
            this.counts = counts;
            isTriggered = false;
        }

        public override void Reset()
        {
            isTriggered = false;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (!isTriggered)
            {
                hittedMessage.attackerStatus.atk += 100 * counts;
                hittedMessage.attackStatus.atk += 100 * counts;
                hittedMessage.attackerStatus.maxHP -= 500 * counts;
                // Max HP is floored at 1, then current HP is set to that new maximum, which also
                // refills it. Example with 1 copy: max 1800 becomes 1300, and current HP becomes
                // 1300.
                hittedMessage.attackerStatus.maxHP = hittedMessage.attackerStatus.maxHP < 1 ? 1 : hittedMessage.attackerStatus.maxHP;
                hittedMessage.attackerStatus.nowHP = hittedMessage.attackerStatus.maxHP;
                isTriggered = true;
            }    
        }

        public override void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            if (!isTriggered)
            {
                // As the defender, the holder has no attack in progress, so only the atk on
                // defenderStatus is raised.
                hittedMessage.defenderStatus.atk += 100 * counts;
                hittedMessage.defenderStatus.maxHP -= 500 * counts;
                hittedMessage.defenderStatus.maxHP = hittedMessage.defenderStatus.maxHP < 1 ? 1 : hittedMessage.defenderStatus.maxHP;
                hittedMessage.defenderStatus.nowHP = hittedMessage.defenderStatus.maxHP;
                isTriggered = true;
            }
        }
    }
}

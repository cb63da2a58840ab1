/*
 * Equipment with one flag linking two hooks: the being-hit hook sets it when an attack is dodged,
 * and the hitting hook spends it on the holder's next hit.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// A dodge arms the item. The holder's next hit dealt then gets one chance to add 1 to the
    /// defender's Dizzying count.
    /// </summary>
    public class LangYaBang : Equipment
    {
        public bool isTakingEffect;


        public LangYaBang(int counts) {
            id = 36;
            name = "Morning Star";
            this.description = "After you successfully dodged, each Morning Star has 50% chance to increase enemy's Dizzy count by 1 along with your next attack.";
            this.counts = counts;
            isTakingEffect = false;
        }


        public override void Reset()
        {
            isTakingEffect = false;
        }

        public override void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            if (hittedMessage.isHit && hittedMessage.isDodge)
            {
                isTakingEffect = true;
            }
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (isTakingEffect)
            {
                // Rolls up to counts times and stops at the first success, so at most one Dizzying
                // count is added. With 2 copies the chance is 75%.
                for (int i = 1; i <= counts; i++)
                {
                    if (Random.value < 0.5f)
                    {
                        hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Dizzying].AddTTL(1);
                        break;
                    }
                }
                // Cleared whether or not a roll succeeded. No hit or dodge check is made here, so
                // this also happens when the hit missed or was dodged.
                isTakingEffect = false;
            }
        }
    }
}

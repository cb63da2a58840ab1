using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// On a crit that landed and was not dodged, each copy rolls 50% on its own to add 1 to the
    /// defender's Fragile count.
    /// </summary>
    public class ShiHuaQuanZhang : Equipment
    {

        public ShiHuaQuanZhang(int counts) {
            id = 25;
            name = "Petrifying Staff";
            description = "Each Petrifying Staff has 50% chance to increase enemy's Fragile count by 1 after you critically hit him.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            // All three flags must agree. A crit that was dodged or missed adds nothing.
            if (attackResultMessage.isCrit&&attackResultMessage.isHit && !attackResultMessage.isDodge)
            {
                // Each copy is its own roll, so counts 3 adds 0 to 3, 1.5 on average.
                for (int i = 1; i <= counts; i++)
                {
                    if (Random.value < 0.5f)
                    {
                        attackResultMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Fragile].AddTTL(1);
                    }
                }
            }
        }
    }
}

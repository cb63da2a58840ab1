using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// On a landed hit, each copy rolls 30% on its own to add 1 to the defender's Tired count.
    /// </summary>
    public class MeiDuShaDeTouFa : Equipment
    {

        public MeiDuShaDeTouFa(int counts) {
            id = 26;
            name = "Medusa's Hair";
            description = "Each Medusa's Hair has 30% chance to increase enemy's Fatigued count by 1 after you hit him.";
            this.counts = counts;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (hittedMessage.isHit && !hittedMessage.isDodge)
            {
                // Independent rolls: counts 2 adds 0, 1 or 2, with 2 at 9% odds.
                for (int i = 1; i <= counts; i++)
                {
                    if (Random.value < 0.3f)
                    {
                        hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Tired].AddTTL(1);
                    }
                }
            }
        }
    }
}

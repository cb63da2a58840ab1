using static AttackMessages.AttackResultMessage;
using AttackMessages;
using UnityEngine;

namespace Equipments
{
    /// <summary>
    /// The first time it checks and the defender's Poisoning count is above 0, this hit gets +0.3 crit
    /// chance and +0.3 critRate. It does not repeat until Reset.
    /// </summary>
    public class DuYa : Equipment
    {
        public bool isTakingEffect;

        public DuYa(int counts) {
            id = 39;
            name = "Venom Fang";
            description = "If enemy is poisoned and you have Vemon Fang, both of your cirtical chance and critical multiplier will be increased by 30%.";
            isTakingEffect = false;
            this.counts = counts;
        }

        public override void Reset()
        {
            isTakingEffect = false;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (!isTakingEffect && hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Poisoning].isHasTTL())
            {
                // Only attackStatus changes, not the attacker's own status, so the bonus applies
                // to this attack alone. counts does not scale it.
                hittedMessage.attackStatus.criticalChance += 0.3f;
                hittedMessage.attackStatus.critRate += 0.3f;
                isTakingEffect = true;
            }
        }
    }
}

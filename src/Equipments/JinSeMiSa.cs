/*
 * Equipment that checks the holder's HP each time it takes a hit and fires two one-time
 * thresholds. When a threshold is crossed, six status counts on both the attacker and the holder
 * are cleared by setting ttl straight to zero. The under60 and under20 flags stop each threshold
 * from firing again until Reset.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// One-time triggers at below 60% and below 20% of the holder's max HP, each zeroing Blooding,
    /// Poisoning, Tired, Dizzying, Fragile and Injured on both actors.
    /// </summary>
    public class JinSeMiSa : Equipment
    {
        /// <summary>
        /// Set when the 60% threshold has fired; only Reset clears it.
        /// </summary>
        public bool under60;
        public bool under20;

        public JinSeMiSa(int counts) {
            id = 49;
            name = "Golden Missa";
            description = "The first time your HP becomes less than 60% and 20%, all the status count of you and enemy will be set to zero.";
            this.counts = counts;
            under60 = false;
            under20 = false;
        }

        public override void Reset()
        {
            // Re-arms both thresholds for the next battle.
            under20 = false;
            under60 = false;
        }

        public override void SkillJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            // Uses the truncated 60% of max HP. With max 1001 the line is 600, so 599 fires and
            // 600 does not.
            if(!under60 && hittedMessage.defenderStatus.nowHP < (int)(0.6f*hittedMessage.defenderStatus.maxHP))
            {
                under60 = true;
                // Undying and Swift are left untouched on both actors.
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Blooding].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Poisoning].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Tired].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Dizzying].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Fragile].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Injured].ttl = 0;

                // The holder's own counts are cleared the same way.
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Blooding].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Poisoning].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Tired].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Dizzying].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Fragile].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Injured].ttl = 0;
            }
            // This is checked separately from the first block, so a hit that drops HP from above
            // 60% straight below 20% fires both in the same call.
            if (!under20 && hittedMessage.defenderStatus.nowHP < (int)(0.2f * hittedMessage.defenderStatus.maxHP))
            {
                under20 = true;
                // Setting Fragile's ttl to zero does not give def back by itself; that happens
                // when the Fragile buff next runs its turn-start check.
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Blooding].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Poisoning].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Tired].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Dizzying].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Fragile].ttl = 0;
                hittedMessage.attackerStatus.buffs[(int)Buffs.BuffNames.Injured].ttl = 0;

                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Blooding].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Poisoning].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Tired].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Dizzying].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Fragile].ttl = 0;
                hittedMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Injured].ttl = 0;
            }
        }
    }
}

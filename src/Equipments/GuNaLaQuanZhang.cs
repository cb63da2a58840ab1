using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// After a landed hit, if the defender still has more current HP than the attacker, adds counts
    /// to the defender's Injured count in one step, without a roll.
    /// </summary>
    public class GuNaLaQuanZhang : Equipment
    {

        public GuNaLaQuanZhang(int counts) {
            id = 28;
            name = "The Elder Wand";
            description = "Each The Elder Wand will increase enemy's Wounded count by 1 if his HP is more than yours after you hit him.";
            this.counts = counts;
        }


        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            // The comparison is strict, so equal HP adds nothing.
            if(attackResultMessage.isHit&&!attackResultMessage.isDodge && attackResultMessage.defenderStatus.nowHP > attackResultMessage.attackerStatus.nowHP)
            {
                attackResultMessage.defenderStatus.buffs[(int)Buffs.BuffNames.Injured].AddTTL(counts);
            }
        }
    }
}

/*
 * Equipment that, on a landed, undodged hit, adds bonus damage based on the defender's max HP and
 * costs the holder 5% of current HP, truncated, through ChangeNowHp.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class ShuangRenJian : Equipment
    {

        public ShuangRenJian(int counts) {
            id = 40;
            name = "Double Edge Blade";
            description = "- If you have Double Edge Blade: You will get an additional damage equal to 5.7% of enemy's max HP to him, but will also deal a damage equal to 5% of your current HP to yourself.- If you have more than one Double Edge Blade: Each extra Double Edge Blade you have will give more additional damage equal to 0.7 % of enemy's max HP.";
            this.counts = counts;
        }


        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            if (hittedMessage.isHit && !hittedMessage.isDodge)
            {
                // The rate is 0.05 plus 0.007 per copy. With 1 copy it is 5.7%, so 10000 max HP
                // adds 570; with 3 copies it is 7.1%.
                hittedMessage.damage += (int)((0.05f + 0.007f * counts) * hittedMessage.defenderStatus.maxHP);
                hittedMessage.attackerStatus.ChangeNowHp((int)(-0.05f * hittedMessage.attackerStatus.nowHP));
            }
        }
    }
}

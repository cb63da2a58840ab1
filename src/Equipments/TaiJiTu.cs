/*
 * Equipment that gives defence in proportion to missing HP, up to 30 per copy at zero HP. gainDef
 * holds the bonus currently applied. Each of the four hooks takes that bonus off, recomputes it
 * from current HP and puts the new one on, so the bonus follows HP without stacking.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    public class TaiJiTu : Equipment
    {
        /// <summary>
        /// Bonus now on the holder's def, kept so it can be taken off before the next recompute.
        /// </summary>
        private int gainDef;

        public TaiJiTu(int counts) {
            id = 24;
            name = "Symbol of Tai Chi";
            description = "Each Symbol of Tai Chi will increase your DEF by x%*30 where x% is the percentage of the HP you've lose.";
            this.counts = counts;
            gainDef = 0;
        }


        public override void Reset()
        {
            // Clears the record without taking the bonus off def.
            gainDef = 0;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            equipmentHolder.def -= gainDef;
            // Example: 2 copies, max 1000 and current 400 give 30*2*600/1000 = 36 defence. Full HP
            // gives 0.
            gainDef = (int)(((float)(30 * counts * (equipmentHolder.maxHP - equipmentHolder.nowHP))) / equipmentHolder.maxHP);
            equipmentHolder.def += gainDef;
        }

        public override void SkillJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {
            attackMessage.attackerStatus.def -= gainDef;
            gainDef= (int)(((float)(30 * counts * (attackMessage.attackerStatus.maxHP- attackMessage.attackerStatus.nowHP))) / attackMessage.attackerStatus.maxHP);
            attackMessage.attackerStatus.def += gainDef;
        }

        public override void SkillJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {
            hittedMessage.attackerStatus.def -= gainDef;
            gainDef = (int)(((float)(30 * counts * (hittedMessage.attackerStatus.maxHP - hittedMessage.attackerStatus.nowHP))) / hittedMessage.attackerStatus.maxHP);
            hittedMessage.attackerStatus.def += gainDef;
        }

        public override void SkillJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {
            attackResultMessage.attackerStatus.def -= gainDef;
            gainDef = (int)(((float)(30 * counts * (attackResultMessage.attackerStatus.maxHP - attackResultMessage.attackerStatus.nowHP))) / attackResultMessage.attackerStatus.maxHP);
            attackResultMessage.attackerStatus.def += gainDef;
        }
    }
}

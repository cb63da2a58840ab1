/*
 * At every turn start, checks five of the opponent's status buffs with isHasTTL. It keeps an ATK
 * bonus of 20 per copy on the holder while any of them reports true and removes the bonus once
 * none do.
 */
using UnityEngine;

namespace Equipments
{   
    public class JingDiDeShiTou : Equipment
    {
        /// <summary>
        /// Records whether the bonus is currently applied, so that it is added once and removed
        /// once instead of stacking every turn.
        /// </summary>
        public bool isTriggered;

        public JingDiDeShiTou(int counts)
        {
            id = 8;
            name = "Salt in Wound";
            description = "Each Salt in the Wound will increase your ATK by 20 if enemy is poisoned, bleeding, fragile, fatigued and wounded.";
            isTriggered = false;
            this.counts = counts;
        }

        public override void Reset()
        {
            isTriggered = false;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {   
            var isPoisoning = oppositeOne.buffs[(int)Buffs.BuffNames.Poisoning].isHasTTL();
            var isInjured = oppositeOne.buffs[(int)Buffs.BuffNames.Injured].isHasTTL();
            var isFragile = oppositeOne.buffs[(int)Buffs.BuffNames.Fragile].isHasTTL();
            var isBlooding = oppositeOne.buffs[(int)Buffs.BuffNames.Blooding].isHasTTL();
            var isTired = oppositeOne.buffs[(int)Buffs.BuffNames.Tired].isHasTTL();
            // Any one of the five is enough; for example, Poisoning alone still grants the bonus.
            var isAnyStatusActive = isPoisoning||isInjured||isFragile||isBlooding||isTired;
            
            if(isAnyStatusActive && !isTriggered)
            {   
                isTriggered = true;
                equipmentHolder.atk += counts * 20;
            }
            else if(isTriggered && !isAnyStatusActive)
            {
                isTriggered = false;
                // Removes counts * 20, the same amount that was added while counts stays the same,
                // so with two copies ATK moves by 40 each way.
                equipmentHolder.atk -= counts * 20;
            }
        }
    }
}

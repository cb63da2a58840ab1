/*
 * Equipment that grows the holder at each turn start. Each step adds 100 max HP, 100 current HP,
 * 15 attack and 10 defence, and counter caps the steps at 20 until Reset.
 */
using static AttackMessages.AttackResultMessage;
using AttackMessages;
using UnityEngine;

namespace Equipments
{
    public class LunHuiMiaoBiao : Equipment
    {
        public int counter;

        public LunHuiMiaoBiao(int counts) {
            id = 50;
            name = "Samsara";
            description = "Each Samsara will give you a Karma at the beginning of a battle.";
            this.counts = counts;
            counter = 0;
        }


        public override void Reset()
        {
            counter = 0;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            // delta is counts, capped by what is left of 20. With 3 copies and counter 18, delta
            // is 2; once counter reaches 20, delta is 0.
            int delta = ((20 - counter) >= counts ? counts : 20-counter);
            counter += delta;
            equipmentHolder.maxHP += 100 * delta;
            equipmentHolder.nowHP += 100 * delta;
            equipmentHolder.atk += 15 * delta;
            equipmentHolder.def += 10 * delta;
        }
    }
}

/*
 * Equipment that heals at each turn start by 4% per copy of missing HP, truncated, through
 * ChangeNowHp. Example: 2 copies, max 2000 and current 1000 heal 80.
 */
using static AttackMessages.AttackResultMessage;
using AttackMessages;
using UnityEngine;

namespace Equipments
{
    public class ShengGuangHuFu : Equipment
    {

        public ShengGuangHuFu(int counts) {
            id = 42;
            name = "Amulet of Light";
            description = "Each Amulet of Light will heal 4% of the HP you've lose.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            equipmentHolder.ChangeNowHp((int)(0.04f * counts * (equipmentHolder.maxHP - equipmentHolder.nowHP)));
        }
    }
}

/*
 * A dodge buff that adds its effect to the actor's dodge once at turn start, uses a layer on each
 * dodged hit, and removes the bonus at zero.
 */
using UnityEngine;
using AttackMessages;

namespace Buffs
{
    public class Swift : Buff
    {
        public bool isSwift;
        public Swift(int ttl)
        {
            this.id = 5;
            this.name = "迅捷";
            this.description = "增加30%的闪避率，每一次受到攻击后层数-1";
            this.permanent = false;
            this.isSwift = false;
            this.effect = 0.3f;
            this.ttl = ttl;
        }

        public override void BuffJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {
            // Only dodged hits use a layer: ttl 2 and ddg 0.1 give 0.4 once the turn starts, and
            // 0.1 again after two dodges.
            if (hittedMessage.isDodge && ttl > 0)
            {
                ttl -= 1;
                if (ttl == 0)
                {
                    hittedMessage.defenderStatus.ddg -= effect;
                    isSwift = false;
                    Debug.Log("DDG下降");
                }
            }
        }

        public override void BuffJudgeWhenTurnBegin(Actor.ActorStatus actorStatus)
        {
            if (ttl > 0 && !isSwift)
            {
                actorStatus.ddg += effect;
                Debug.Log("ddg上升");
                isSwift = true;
            }
        }
    }
}

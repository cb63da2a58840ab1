/*
 * Fragile status: on the first turn start with a count left, it cuts defence by half and remembers
 * the amount. At a later turn start where the count has reached zero, it gives exactly that amount
 * back.
 */
using UnityEngine;

namespace Buffs {
    public class Fragile : Buff {
        private bool isFragile;
        private int fragileCount;
 
        public Fragile(int ttl) {
            this.id = 6;
            this.name = "脆弱";
            this.description = "防御力降低50%，每回合层数-1";
            this.permanent = false;
            this.ttl = ttl;
            this.effect = 0.5f;

            isFragile = false;
            fragileCount = 0;
        }

        public override void BuffJudgeWhenTurnBegin(Actor.ActorStatus actorStatus) {
            if (ttl > 0) {
                if (!isFragile)
                {
                    // Stored so the later restore adds back the same amount even if def has
                    // changed since. For example, def 75 gives a cut of 37.
                    fragileCount = (int)(actorStatus.def * effect);
                    actorStatus.def -= fragileCount;
                    Debug.Log("def下降");
                    isFragile = true;
                }
                ttl--;
                
            }else {
                if (isFragile)
                {
                    actorStatus.def += fragileCount;
                    Debug.Log("def回复");
                    isFragile = false;
                }
                
            }
        }


    }
}

/*
 * Injured status: its count drops by one each time the attack-finish hook runs. The 0.1 effect
 * value is only stored in this file.
 */
using AttackMessages;
using UnityEngine;

namespace Buffs {
    public class Injured : Buff {
 
        public Injured(int ttl) {
            this.id = 7;
            this.name = "重伤";
            this.description = "生命值恢复减少10%*层数，每个回合层数-1";
            this.permanent = false;
            this.effect = 0.1f;
            this.ttl = ttl;
        }

        public override void BuffJudgeWhileAttackFinish(AttackResultMessage attackResultMessage) {
            if (ttl > 0) {
                ttl--;
            }
        }



    }
}

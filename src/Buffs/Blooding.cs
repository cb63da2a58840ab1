/*
 * Blooding status: at each turn start while its count is above zero, it uses one count and
 * subtracts 3% of max HP, truncated, from current HP.
 */
namespace Buffs {
    public class Blooding : Buff {

        public Blooding(int ttl) {
            this.id = 0;
            this.name = "流血";
            this.description = "每个自己的回合开始的时候，受到3%最大生命值伤害";
            this.permanent = false;
            this.ttl = ttl;
            this.effect = 0.03f;
        }

        public override void BuffJudgeWhenTurnBegin(Actor.ActorStatus actorStatus) {
            if (ttl > 0) {
                ttl--;
                actorStatus.nowHP -= (int)(effect * actorStatus.maxHP);
            }
        }


    }
}

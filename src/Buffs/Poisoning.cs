/*
 * Poisoning status: at each turn start with a count left, it uses one count and takes 5% of
 * current HP, truncated, through ChangeNowHp, so each tick shrinks as HP falls.
 */
namespace Buffs {
    public class Poisoning : Buff {
 
        public Poisoning(int ttl) {
            this.id = 1;
            this.name = "中毒";
            this.description = "每个自己的回合开始的时候，受到5%当前生命值伤害";
            this.permanent = false;
            this.effect = 0.05f;
            this.ttl = ttl;
        }

        public override void BuffJudgeWhenTurnBegin(Actor.ActorStatus actorStatus) {
            if (ttl > 0) {
                ttl--;
                actorStatus.ChangeNowHp((-1)*(int)(effect * actorStatus.nowHP));
            }
        }



    }
}

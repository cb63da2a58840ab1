/*
 * Dizzying status: at each turn start it sets the actor's isDizzy flag while a count remains,
 * using one per turn, and clears the flag once the count is zero.
 */
namespace Buffs {
    public class Dizzying : Buff {
 
        public Dizzying(int ttl) {
            this.id = 4;
            this.name = "眩晕";
            this.description = "无法进行自己的回合，每跳过一次，层数-1";
            this.permanent = false;
            this.ttl = ttl;
        }

        public override void BuffJudgeWhenTurnBegin(Actor.ActorStatus actorStatus) {
            if (ttl > 0) {
                ttl--;
                actorStatus.isDizzy = true;

            }else {
                actorStatus.isDizzy = false;
            }
        }



    }
}

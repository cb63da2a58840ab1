/*
 * Base status effect. It holds an id, display text, a remaining count (ttl) and a strength
 * (effect), plus empty virtual hooks that subclasses override for each battle stage. Equipment
 * reaches a status through the actor's buffs array and changes its count through AddTTL or by
 * setting ttl directly.
 */
using UnityEngine;
using AttackMessages;

namespace Buffs
{
    public class Buff
    {
        public int id;
        public string name;
        public string description;
        public bool permanent;
        public int ttl;
        public float effect;


        public void AddTTL(int delta)
        {
            // Clamps the result at zero: ttl 2 with delta -5 gives 0, not -3.
            ttl = ttl+delta>=0? ttl + delta: 0;
        }
        public bool isHasTTL()
        {
            return ttl > 0;
        }

        //////////////// 以下写这个buff什么时候发动以及具体发动内容 //////////////// 

        // 战斗开始时发动
        public virtual void BuffJudgeWhenBattleBegin(Actor.ActorStatus actorStatus) {

        }
        // 每个回合开始时发动
        public virtual void BuffJudgeWhenTurnBegin(Actor.ActorStatus actorStatus) {

        }
        // 攻击者准备攻击时发动
        public virtual void BuffJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {

        }
        // 攻击者造成伤害时发动
        public virtual void BuffJudgeWhileHittedEnemy(HittedMessage hittedMessage)
        {

        }
        // 防御者收到伤害时发动
        public virtual void BuffJudgeWhileBeingHitted(HittedMessage hittedMessage)
        {

        }

        // 攻击完成时发动
        public virtual void BuffJudgeWhileAttackFinish(AttackResultMessage attackResultMessage)
        {

        }
     
    }
}

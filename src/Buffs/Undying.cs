/*
 * Sets up the permanent Undying buff, id 2 matching BuffNames.Undying, with the given layer count.
 */
using UnityEngine;
using AttackMessages;

namespace Buffs
{
    public class Undying : Buff
    {
        public Undying(int ttl)
        {
            this.id = 2;
            this.name = "不死";
            this.description = "在受到致命伤害时，血量不会低于1点，每触发一次层数-1";
            this.permanent = true;
            this.ttl = ttl;
        }
    }
}

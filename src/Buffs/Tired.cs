/*
 * Halves the attacker's attack for a number of attacks, changing both the live actor and this
 * attack's snapshot, then gives the amount back once the layers run out.
 */
using UnityEngine;
using UnityEngine.UI;
using Actor;
using AttackMessages;

namespace Buffs
{
    public class Tired : Buff
    {
        bool isTired;
        public int tiredCounts;

        public Tired(int ttl)
        {
            this.id = 3;
            this.name = "疲劳";
            this.description = "ATK-50%，每进行一次攻击，层数-1";
            this.permanent = false;
            this.ttl = ttl;
            this.effect = 0.5f;
            this.tiredCounts = 0;
            this.isTired = false;
        }

        public override void BuffJudgeWhileReadyToAttack(AttackMessage attackMessage)
        {
            if (ttl > 0)
            {
                if (!isTired)
                {
                    // The cut is stored so that the later restore returns the exact amount: atk 25
                    // gives (int)12.5 = 12, which leaves 13 until the 12 is added back.
                    tiredCounts = (int)(attackMessage.attackerStatus.atk * effect);
                    attackMessage.attackerStatus.atk -= tiredCounts;
                    attackMessage.attackStatus.atk -= tiredCounts;
                    Debug.Log("atk下降");
                    isTired = true;
                }
                // Each attack uses a layer; the restore runs on the first attack after ttl reaches
                // zero.
                ttl--;
            }
            else
            {
                if (isTired)
                {
                    attackMessage.attackerStatus.atk += tiredCounts;
                    attackMessage.attackStatus.atk += tiredCounts;
                    Debug.Log("atk回复");
                    isTired = false;
                }
            }
        }
    }
}

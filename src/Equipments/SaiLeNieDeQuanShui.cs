/*
 * At each turn start, once per copy, picks at random one of the holder's buffs whose ttl is above
 * zero and lowers it by one turn.
 */
using UnityEngine;

namespace Equipments
{   
    public class SaiLeNieDeQuanShui : Equipment
    {
        public SaiLeNieDeQuanShui(int counts)
        {
            id = 22;
            name = "Spring of Selene";
            description = "Each Spring of Selene will decrease the count of a random status you have by 1.";
            this.counts = counts;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {   
            var buffNamesCount = System.Enum.GetNames(typeof(Buffs.BuffNames)).Length;
            for(int i = 1; i <= counts; i++)
            {
                // Rebuilt on each pass, so a buff that an earlier copy brought down to zero is no
                // longer a candidate.
                int[] buffIndexArray = new int[buffNamesCount];
                int lastBuffArrayIndex = -1;
                for(int buffCounter = 0; buffCounter < buffIndexArray.Length; buffCounter++)
                {
                    if(equipmentHolder.buffs[buffCounter].ttl > 0)
                    {
                        buffIndexArray[++lastBuffArrayIndex] = buffCounter;
                    }
                }
                
                // Nothing happens when no buff has turns left.
                if(lastBuffArrayIndex > -1)
                {
                    // The integer form of Random.Range leaves out its maximum, so the +1 lets it
                    // reach the last candidate; with three candidates it picks among positions 0,
                    // 1 and 2.
                    int buffTypeForDecrease = buffIndexArray[lastBuffArrayIndex > 0 ? Random.Range(0, lastBuffArrayIndex + 1) : 0];
                    equipmentHolder.buffs[buffTypeForDecrease].AddTTL(-1);
                }
            }
        }
    }
}

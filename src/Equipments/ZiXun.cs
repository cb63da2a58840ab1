/*
 * Equipment that poisons the opponent early in a battle. turnCounter counts the turn starts that
 * have rolled; after three, the item does nothing until Reset.
 */
using AttackMessages;
using UnityEngine;
using static AttackMessages.AttackResultMessage;

namespace Equipments
{
    /// <summary>
    /// In the holder's first three turns, each copy rolls 50% to add 1 to the opponent's Poisoning
    /// count.
    /// </summary>
    public class ZiXun : Equipment
    {
        public int turnCounter;

        public ZiXun(int counts) {
            id = 30;
            name = "Violet Fungi";
            description = "Each Voilet Fungi has 50% percent chance to increase enemy's Poisoned count by 1 each first three rounds.";
            this.counts = counts;
            turnCounter = 0;
        }


        public override void Reset()
        {
            turnCounter = 0;
        }

        public override void SkillJudgeWhenTurnBegin(Actor.ActorStatus equipmentHolder, Actor.ActorStatus oppositeOne)
        {
            if (turnCounter < 3)
            {
                // Each copy rolls on its own, so several counts can be added in one turn. With 2
                // copies the average gain is 1 per turn, or 3 over the three turns.
                for (int i = 1; i <= counts; i++)
                {
                    if (Random.value < 0.5f)
                    {
                        oppositeOne.buffs[(int)Buffs.BuffNames.Poisoning].AddTTL(1);
                    }
                }
                turnCounter++;
            }
        }
    }
}

/*
 * Numbers the buff kinds; ChangeNowHp uses these values as indexes into an actor's buffs array.
 */
using AttackMessages;
using Actor;
using UnityEngine;

namespace Buffs
{
    public enum BuffNames
    {
        Blooding=0,
        Poisoning=1,
        Undying=2,
        Tired=3,
        Dizzying=4,
        Swift=5,
        Fragile=6,
        Injured=7
    }
}

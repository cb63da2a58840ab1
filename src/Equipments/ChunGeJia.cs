/*
 * Equipment that only sets its id, display text and copy count; it overrides no battle hook.
 */
using static AttackMessages.AttackResultMessage;
using AttackMessages;
using UnityEngine;

namespace Equipments
{
    public class ChunGeJia : Equipment
    {

        public ChunGeJia(int counts) {
            id = 51;
            name = "Guardian Angel";
            description = "A Guardian Angel can revive you with 50% of your max HP. After that, it will be destoryed.";
            this.counts = counts;
        }
    }
}

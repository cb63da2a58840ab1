/*
 * Holds an actor's combat numbers and changes them. ActorInitAttributes carries starting values,
 * which one SetActorStatus overload loads into an ActorStatus component with HP set to full; the
 * other overload and the copy constructor set the fields directly. Buffs and attack messages read
 * and write these same ActorStatus fields, such as atk and ddg, while a fight runs. ChangeNowHp
 * routes each HP change through the Injured buff, which it finds at its BuffNames index.
 */
using Equipments;
using UnityEngine;
using Buffs;

namespace Actor
{
    /// <summary>
    /// Starting values with no current HP; loading them uses maxHP for both nowHP and maxHP.
    /// </summary>
    public class ActorInitAttributes
    {
        public int maxHP;
        public int atk;
        public int def;
        public float ddg;
        public float hitRate;
        public float criticalChance;
        public float critRate;

        public Equipment[] equipments;
        public Buff[] buffs;

        public ActorInitAttributes(int maxHP,
            int atk,
            int def,
            float ddg,
            float hitRate,
            float criticalChance,
            float critRate,
            Equipment[] equipments,
            Buff[] buffs)
        {
            this.maxHP = maxHP;
            this.atk = atk;
            this.def = def;
            this.ddg = ddg;
            this.hitRate = hitRate;
            this.criticalChance = criticalChance;
            this.critRate = critRate;
            this.equipments = equipments;
            this.buffs = buffs;
        }
    }

    public class ActorStatus : MonoBehaviour
    {
        //人物属性
        public int nowHP;
        public int maxHP;
        public int atk;
        public int def;
        public float ddg;
        public float hitRate;
        public float criticalChance;
        public float critRate;

        //装备属性
        public Equipment[] equipments;

        //Buff属性
        public Buff[] buffs;

        //标志位
        public bool isDizzy;//眩晕

        /// <summary>
        /// Copies the numbers but shares the equipments and buffs arrays with the source, so a buff
        /// changed through one actor is seen through the other; the dizzy flag starts cleared.
        /// </summary>
        public ActorStatus(ActorStatus actorStatus)
        {
            this.nowHP = actorStatus.nowHP;
            this.maxHP = actorStatus.maxHP;
            this.atk = actorStatus.atk;
            this.def = actorStatus.def;
            this.ddg = actorStatus.ddg;
            this.hitRate = actorStatus.hitRate;
            this.criticalChance = actorStatus.criticalChance;
            this.critRate = actorStatus.critRate;
            this.equipments = actorStatus.equipments;
            this.buffs = actorStatus.buffs;
            this.isDizzy = false;
        }

        public void SetActorStatus(
            int nowHP,
            int maxHP,
            int atk,
            int def,
            float ddg,
            float hitRate,
            float criticalChance,
            float critRate,
            Equipment[] equipments,
            Buff[] buffs)
        {
            this.nowHP = nowHP;
            this.maxHP = maxHP;
            this.atk = atk;
            this.def = def;
            this.ddg = ddg;
            this.hitRate = hitRate;
            this.criticalChance = criticalChance;
            this.critRate = critRate;
            this.equipments = equipments;
            this.buffs = buffs;
            // Each load clears the dizzy flag, whatever state the actor was in before.
            isDizzy = false;
        }

        public void SetActorStatus(ActorInitAttributes actorInitAttributes)
        {
            // A freshly loaded actor starts at full health.
            this.nowHP = actorInitAttributes.maxHP;
            this.maxHP = actorInitAttributes.maxHP;
            this.atk = actorInitAttributes.atk;
            this.def = actorInitAttributes.def;
            this.ddg = actorInitAttributes.ddg;
            this.hitRate = actorInitAttributes.hitRate;
            this.criticalChance = actorInitAttributes.criticalChance;
            this.critRate = actorInitAttributes.critRate;
            this.equipments = actorInitAttributes.equipments;
            this.buffs = actorInitAttributes.buffs;
            this.isDizzy = false;
        }

        /// <summary>
        /// Positive amounts are scaled down while the Injured buff reports a TTL, negative amounts
        /// pass through unchanged, and the result is capped at maxHP. Any positive change reads
        /// buffs at index BuffNames.Injured (7), so the array must have an entry there.
        /// </summary>
        public void ChangeNowHp(int change)
        {
            //如果要增加血量而且有受伤的buff存在，且受伤的buff生效
            if (change > 0 && buffs[(int)BuffNames.Injured].isHasTTL())
            {
                //受伤的effect小于0时按0处理
                float Injured = buffs[(int)BuffNames.Injured].effect;
                // Flooring at zero keeps a negative effect from lifting the ratio above 1.
                if (Injured < 0)
                {
                    Injured = 0f;
                }
                // Each layer cuts healing by the effect fraction: effect 0.2 with ttl 3 gives 1 -
                // 0.6 = 0.4, so a heal of 33 adds (int)13.2 = 13.
                float recoverRatio = 1f - Injured*buffs[(int)BuffNames.Injured].ttl;
                //恢复比例不能小于0
                recoverRatio = recoverRatio < 0f ? 0f : recoverRatio;
                nowHP += (int)(recoverRatio*change);
            }
            else
            {
                nowHP += change;
            }

            //nowHP不能大于maxHP
            nowHP = nowHP > maxHP ? maxHP : nowHP;
        }

        /// <summary>
        /// Scans in array order and returns the first equipment whose id matches, or null when none
        /// does.
        /// </summary>
        public Equipment GetEquipmentById(int id)
        {
            foreach (Equipment equipment in equipments)
            {
                if (equipment.id == id)
                {
                    return equipment;
                }
            }
            return null;
        }
    } 
}

/*
 * Defines the messages passed along an attack, each stage built from the one before:
 * AttackMessage, then ReadyToBeHitMessage with hit and crit flags, then HittedMessage with dodge,
 * damage and the defender, then AttackResultMessage. Each stage's constructor runs the
 * AttackMessage copy constructor, so every stage holds its own AttackStatus copy while the
 * attacker and defender ActorStatus objects stay shared. AttackStatus copies share the equipments
 * and buffs arrays.
 */
using Equipments;
using Actor;
using UnityEngine;
using Buffs;

namespace AttackMessages
{
    //攻击者的攻击属性
    public class AttackStatus
    {
        public int maxHP;
        public int nowHP;
        public int atk;
        public int def;
        public float ddg;
        public float hitRate;
        public float criticalChance;
        public float critRate;
        public Equipment[] equipments;
        public Buff[] buffs;
        public AttackStatus(int maxHP, int nowHP, int atk, int def, float ddg, float hitRate, float criticalChance,
            float critRate, Equipment[] equipments, Buff[] buffs)
        {
            this.maxHP = maxHP;
            this.nowHP = nowHP;
            this.atk = atk;
            this.def = def;
            this.ddg = ddg;
            this.hitRate = hitRate;
            this.criticalChance = criticalChance;
            this.critRate = critRate;
            this.equipments = equipments;
            this.buffs = buffs;
        }
        /// <summary>
        /// Copies the numbers only; the equipments and buffs arrays are shared, so editing an
        /// element through the copy also changes the source.
        /// </summary>
        public AttackStatus(AttackStatus attackStatus)
        {
            this.maxHP = attackStatus.maxHP;
            this.nowHP = attackStatus.nowHP;
            this.atk = attackStatus.atk;
            this.def = attackStatus.def;
            this.ddg = attackStatus.ddg;
            this.hitRate = attackStatus.hitRate;
            this.criticalChance = attackStatus.criticalChance;
            this.critRate = attackStatus.critRate;
            this.equipments = attackStatus.equipments;
            this.buffs = attackStatus.buffs;
        }
    }
    //开始攻击
    /// <summary>
    /// 在攻击准备阶段自身的buffs，equipments判断完成后得到的攻击实际属性
    /// </summary>
    public class AttackMessage
    {
        /// <summary>
        /// attackStatus is a per-attack snapshot; attackerStatus is the live actor, and buffs
        /// change it directly.
        /// </summary>
        public AttackStatus attackStatus;
        public ActorStatus attackerStatus;
        /// <summary>
        /// Gives the new message its own AttackStatus, so changing the copy's attack numbers leaves
        /// the earlier stage's untouched, while attackerStatus stays the same live object.
        /// </summary>
        public AttackMessage(AttackMessage attackMessage)
        {
            this.attackStatus = new AttackStatus(attackMessage.attackStatus);
            this.attackerStatus = attackMessage.attackerStatus;
        }
        public AttackMessage(AttackStatus attackStatus,ActorStatus attackerStatus)
        {
            // This overload keeps the caller's AttackStatus object instead of copying it.
            this.attackStatus = attackStatus;
            this.attackerStatus = attackerStatus;
        }
    }
    //准备被攻击
    /// <summary>
    /// 防御前判断一次
    /// </summary>
    public class ReadyToBeHitMessage : AttackMessage
    {
        public bool isHit;
        public bool isCrit;

        /// <summary>
        /// Runs the AttackMessage copy constructor, so the hit and crit flags sit beside a fresh
        /// AttackStatus copy.
        /// </summary>
        public ReadyToBeHitMessage(AttackMessage attackMessage, bool isHit, bool isCrit) : base(attackMessage)
        {
            this.isHit = isHit;
            this.isCrit = isCrit;
        }
        public ReadyToBeHitMessage(ReadyToBeHitMessage readyToBeHitMessage): base(readyToBeHitMessage)
        {
            this.isHit = readyToBeHitMessage.isHit;
            this.isCrit = readyToBeHitMessage.isCrit;
        }
    }
    //攻击命中正在被攻击时
    /// <summary>
    /// 被攻击时判断一次，Buff，装备
    /// </summary>
    public class HittedMessage : ReadyToBeHitMessage
    {
        public bool isDodge;
        public int damage;
        public ActorStatus defenderStatus;

        /// <summary>
        /// Built through the ready stage's copy constructor; defenderStatus is the live defender,
        /// which buffs such as Swift change directly.
        /// </summary>
        public HittedMessage(ReadyToBeHitMessage readyToBeHitMessage, bool isDodge, int damage, ActorStatus defenderStatus
            ) : base(readyToBeHitMessage)
        {
            this.isDodge = isDodge;
            this.damage = damage;
            this.defenderStatus = defenderStatus;
        }
        public HittedMessage(HittedMessage hittedMessage) : base(hittedMessage)
        {
            this.isDodge = hittedMessage.isDodge;
            this.damage = hittedMessage.damage;
            this.defenderStatus = hittedMessage.defenderStatus;
        }
    }
    //攻击结算
    /// <summary>
    /// 攻击结束时判断一次Buff，装备
    /// </summary>
    public class AttackResultMessage : HittedMessage
    {
        /// <summary>
        /// Adds no fields; it carries the hit stage's data on a new AttackStatus copy.
        /// </summary>
        public AttackResultMessage(HittedMessage hittedMessage) : base(hittedMessage)
        {

        }
    }
}

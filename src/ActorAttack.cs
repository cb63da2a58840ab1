/*
 * Runs one actor's side of a turn, talking to the object named MainControl entirely through
 * SendMessage. ReadyToAttack copies this actor's stats into an AttackMessage and sends it up. The
 * defender's RecieveReadyToBeHitMessage rolls a dodge, works out damage and returns a
 * HittedMessage. The attacker's RecieveAttackResultMessage then closes the turn by sending
 * AttackFinish. At each stage the equipment skills and buffs of the attacker or defender get a
 * hook that can change the message in place before it goes on. A dizzy attacker skips every hook
 * except the finish ones.
 */
using System;
using UnityEngine;

public class ActorAttack : MonoBehaviour
{
    private void ReadyToAttack()
    {
        Actor.ActorStatus actorStatus = this.gameObject.GetComponent<Actor.ActorStatus>();
        // Built after main control's turn-begin skill and buff hooks have run, so whatever they
        // changed on ActorStatus is captured here.
        AttackMessages.AttackMessage attackMessage = new AttackMessages.
                        AttackMessage(new AttackMessages.AttackStatus(actorStatus.maxHP,
                                                                      actorStatus.nowHP,
                                                                      actorStatus.atk,
                                                                      actorStatus.def,
                                                                      actorStatus.ddg,
                                                                      actorStatus.hitRate,
                                                                      actorStatus.criticalChance,
                                                                      actorStatus.critRate,
                                                                      actorStatus.equipments,
                                                                      actorStatus.buffs),
                                      actorStatus);

        // judge the buff and skill when enter next turn
        if (!actorStatus.isDizzy)
        {
            // Buffs run before equipment skills, so the skills see the message as the buffs left
            // it.
            BuffJudgeWhileReadyToAttack(attackMessage);
            SkillJudgeWhileReadyToAttack(attackMessage);
        }

        // send the attack message to main control
        GameObject mainControl = GameObject.Find("MainControl");
        // SendMessage calls the receiver at once, so main control's whole reply chain runs before
        // this method returns; RequireReceiver logs an error if no method matches.
        mainControl.SendMessage("RecieveAttackMessage", attackMessage, SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// Each of the attacker's equipment pieces may adjust the outgoing attack, in array order.
    /// </summary>
    private void SkillJudgeWhileReadyToAttack(AttackMessages.AttackMessage attackMessage)
    {
        foreach (Equipments.Equipment equipment in attackMessage.attackStatus.equipments)
        {
            equipment.SkillJudgeWhileReadyToAttack(attackMessage);
        }
    }

    private void BuffJudgeWhileReadyToAttack(AttackMessages.AttackMessage attackMessage)
    {
        foreach (Buffs.Buff buff in attackMessage.attackStatus.buffs)
        {
            buff.BuffJudgeWhileReadyToAttack(attackMessage);
        }
    }

    /// <summary>
    /// Runs on the defender. Dodge and damage are worked out even for a miss or a dizzy attacker;
    /// main control only applies them when the attack hit and was not dodged.
    /// </summary>
    private void RecieveReadyToBeHitMessage(AttackMessages.ReadyToBeHitMessage readyToBeHitMessage)
    {
        AttackMessages.AttackStatus attackStatus = readyToBeHitMessage.attackStatus;
        // Random.value lies in [0, 1], so with ddg 0.05 about one attack in twenty is dodged.
        Actor.ActorStatus defenderActorStatus = gameObject.GetComponent<Actor.ActorStatus>();
        // judge whether the defender dodged the attack
        bool isDodge = UnityEngine.Random.value < defenderActorStatus.ddg;
        // damage = att - def
        int damage = (int)(attackStatus.atk * (readyToBeHitMessage.isCrit ? attackStatus.critRate : 1) - defenderActorStatus.def);

        // genarate the hitted message
        // Example damage with atk 100, def 20, critRate 1.2: a crit gives (int)(120 - 20) = 100
        // and a normal hit gives 80. The cast truncates toward zero.
        AttackMessages.HittedMessage hittedMessage = new AttackMessages.
                        HittedMessage(readyToBeHitMessage,
                        isDodge,
                        damage,
                        defenderActorStatus);

        // Hooks run in this order: attacker skills, defender skills, attacker buffs, defender
        // buffs. Each one sees damage and dodge as the earlier ones left them.
        if (!readyToBeHitMessage.attackerStatus.isDizzy)
        {
            SkillJudgeWhileHittedEnemy(hittedMessage);
            SkillJudgeWhileBeingHitted(hittedMessage);
            BuffJudgeWhileHittedEnemy(hittedMessage);
            BuffJudgeWhileBeingHitted(hittedMessage);

            // play the animation
            gameObject.GetComponent<Animator>().Play("hitted");
        }

        // A hit never heals: damage that the defence or the hooks took below zero counts as 0.
        hittedMessage.damage = hittedMessage.damage < 0 ? 0 : hittedMessage.damage;

        // send the hitted message to main control
        GameObject mainControl = GameObject.Find("MainControl");
        mainControl.SendMessage("RecieveHittedMessage", hittedMessage, SendMessageOptions.RequireReceiver);
    }

    private void SkillJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
    {
        foreach (Equipments.Equipment equipment in hittedMessage.attackStatus.equipments)
        {
            equipment.SkillJudgeWhileHittedEnemy(hittedMessage);
        }
    }

    private void SkillJudgeWhileBeingHitted(AttackMessages.HittedMessage hittedMessage)
    {
        foreach (Equipments.Equipment equipment in hittedMessage.defenderStatus.equipments)
        {
            equipment.SkillJudgeWhileBeingHitted(hittedMessage);
        }
    }

    private void BuffJudgeWhileHittedEnemy(AttackMessages.HittedMessage hittedMessage)
    {
        foreach (Buffs.Buff buff in hittedMessage.attackerStatus.buffs)
        {
            buff.BuffJudgeWhileHittedEnemy(hittedMessage);
        }
    }

    private void BuffJudgeWhileBeingHitted(AttackMessages.HittedMessage hittedMessage)
    {
        foreach (Buffs.Buff buff in hittedMessage.defenderStatus.buffs)
        {
            buff.BuffJudgeWhileBeingHitted(hittedMessage);
        }
    }

    /// <summary>
    /// Runs on the attacker as the last step of the turn. The finish hooks run even after a dizzy
    /// turn, and AttackFinish comes last so main control reads the state they leave.
    /// </summary>
    private void RecieveAttackResultMessage(AttackMessages.AttackResultMessage attackResultMessage)
    {
        SkillJudgeWhileAttackFinish(attackResultMessage);
        BuffJudgeWhileAttackFinish(attackResultMessage);
        AttackFinish();
    }

    private void SkillJudgeWhileAttackFinish(AttackMessages.AttackResultMessage attackResultMessage)
    {
        foreach (Equipments.Equipment equipment in attackResultMessage.attackStatus.equipments)
        {
            equipment.SkillJudgeWhileAttackFinish(attackResultMessage);
        }
    }

    private void BuffJudgeWhileAttackFinish(AttackMessages.AttackResultMessage attackResultMessage)
    {
        foreach (Buffs.Buff buff in attackResultMessage.attackStatus.buffs)
        {
            buff.BuffJudgeWhileAttackFinish(attackResultMessage);
        }
    }

    /// <summary>
    /// Main control then marks the turn done, which lets its Update start the next one.
    /// </summary>
    private void AttackFinish()
    {
        GameObject mainControl = GameObject.Find("MainControl");
        mainControl.SendMessage("AttackFinish", SendMessageOptions.RequireReceiver);
    }
}

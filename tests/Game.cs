using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts battles on the example's scenes and plays exchanges and turns as BattleMainControl does.
/// </summary>
static class Game
{
    /// <summary>
    /// A battle from room 9 on the way back; each id in a list is one selected copy.
    /// </summary>
    public static Scenes.BattleScene Battle(int seed, int[] playerIds = null, int[] enemyIds = null)
    {
        Scenes.NewGame(seed, 9, true);
        foreach (int id in playerIds ?? new int[0])
        {
            PlayerData.Instance.EquipmentList[id - 1].ownCounts++;
            PlayerData.Instance.Select(id);
        }
        foreach (int id in enemyIds ?? new int[0])
        {
            EnemyData.Instance.EquipmentList[id - 1].ownCounts++;
            EnemyData.Instance.Select(id);
        }
        Scenes.Room.loader.LoadScene("Battle");
        Scenes.FramesUntilScene("Battle", 20);
        return Scenes.Battle;
    }

    public static int[] Copies(int id, int count)
    {
        List<int> ids = new List<int>();
        for (int i = 0; i < count; i++)
        {
            ids.Add(id);
        }
        return ids.ToArray();
    }

    /// <summary>
    /// Makes an actor's rolls certain: it always or never hits, always or never crits, and never
    /// dodges.
    /// </summary>
    public static void Sure(Actor.ActorStatus status, bool hits, bool crits)
    {
        status.hitRate = hits ? 1 : 0;
        status.criticalChance = crits ? 1 : 0;
        status.ddg = 0;
    }

    /// <summary>
    /// One attack through the message chain, without the turn-start hooks.
    /// </summary>
    public static void Exchange(Scenes.BattleScene battle, bool playerAttacks)
    {
        battle.main.isPlayerTurn = playerAttacks;
        (playerAttacks ? battle.main.playerInstance : battle.main.enemyInstance).SendMessage("ReadyToAttack", SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// A whole turn as Update starts it: the turn-start hooks, then the attack.
    /// </summary>
    public static void Turn(Scenes.BattleScene battle, bool playerAttacks)
    {
        battle.main.isPlayerTurn = playerAttacks;
        battle.main.gameObject.SendMessage("SendReadyToAttack", SendMessageOptions.RequireReceiver);
    }

    public static int Owned()
    {
        int owned = 0;
        foreach (Equipments.Equipment equipment in PlayerData.Instance.EquipmentList)
        {
            owned += equipment.ownCounts;
        }
        return owned;
    }
}

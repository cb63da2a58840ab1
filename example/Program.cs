/*
 * Runs one scripted pass through the game on top of the Scenes helpers and prints what the UI
 * shows after each step. It starts in room 10 on the way out, touches the chest, closes each claim
 * popup and toggles the backpack. It then selects the loadout, points the shared RoomManager at
 * room 9 on the way back and touches the enemy there. It loads Battle and polls the broadcast text
 * frame by frame, then follows either the fail screen to the main menu or the return to the room.
 * Scenes.Room and Scenes.Battle are rebuilt on every load, so they are read again after each scene
 * change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One walkthrough of the game, seeded from the command line, printing what the screen shows.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // Without an argument the seed is 1, and a non-numeric argument makes int.Parse throw.
        // NewGame hands the seed to Random.InitState, so a seed fixes the numbers
        // UnityEngine.Random yields.
        int seed = args.Length > 0 ? int.Parse(args[0]) : 1;
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Console.WriteLine("Seed " + seed);

        Scenes.GameManagerScene game = Scenes.NewGame(seed, 10, false);
        RoomManager rooms = game.roomManager;
        Scenes.RoomScene room = Scenes.Room;

        Console.WriteLine("\n== " + SceneManager.GetActiveScene().name + ", on the way out");
        PrintGates(room);
        Console.WriteLine("The player touches the chest.");
        Scenes.Collide(room.chest.gameObject, room.player);
        // Each pass prints the popup, presses Tab for one frame and runs one more frame. The loop
        // goes on for as long as the popup stays open.
        while (room.claim.IsOpened)
        {
            Console.WriteLine("Claimed: " + room.claimTitle.text + " - " + room.claimDetails.text + " (icon " + room.claimIcon.sprite.name + ")");
            Console.WriteLine("Tab closes the popup.");
            Scenes.PressKey(KeyCode.Tab);
            Scenes.Frames(1);
        }
        Scenes.Collide(room.chest.gameObject, room.player);
        Console.WriteLine("The player touches the chest again: " + (room.claim.IsOpened ? "a claim" : "nothing") + ".");
        Scenes.PressKey(KeyCode.Tab);
        // Only rows whose parent is the backpack panel count, so the row prefab object, which has
        // no parent, is left out.
        List<BackpackItem> rows = Scenes.Rows<BackpackItem>(room.backpackContent);
        Console.WriteLine("Tab: the backpack is " + (room.backpack.IsOpened ? "open" : "closed") + ", " + rows.Count + " rows:");
        foreach (BackpackItem row in rows)
        {
            Console.WriteLine("  " + row.ItemName);
        }
        // Needs at least one row: with an empty backpack, rows[0] throws
        // ArgumentOutOfRangeException.
        room.backpack.ShowDetails(rows[0]);
        Console.WriteLine("Details of the first row: " + room.detailsTitle.text + " - " + room.detailsText.text);
        Scenes.PressKey(KeyCode.Tab);
        Console.WriteLine("Tab: the backpack is " + (room.backpack.IsOpened ? "open" : "closed") + ".");
        Console.WriteLine("HUD direction: " + (room.hudDown.activeSelf ? "down" : "up"));

        Console.WriteLine("\n== The loadout");
        // For each equipment in turn, PlayerData.Select is called until it returns false, so each
        // is selected as many times as Select accepts.
        foreach (Equipments.Equipment equipment in PlayerData.Instance.EquipmentList)
        {
            while (PlayerData.Instance.Select(equipment.id))
            {
            }
        }
        PrintEquipments("Player", PlayerData.Instance.GetEquipmentsArray());

        // These are set on the persistent RoomManager before the load, so the Room9 scene's
        // scripts find room 9, the way back and an enemy limit of 3.
        rooms.CurrentRoom = 9;
        rooms.GoingBack = true;
        rooms.CurrentEquipLimit = 3;
        room.loader.LoadScene("Room9");
        Scenes.FramesUntilScene("Room9", 20);
        room = Scenes.Room;
        Console.WriteLine("\n== " + SceneManager.GetActiveScene().name + ", on the way back");
        PrintGates(room);
        Console.WriteLine("The player touches the enemy.");
        Scenes.Collide(room.chest.gameObject, room.player);
        PrintEquipments("Enemy", EnemyData.Instance.GetEquipmentsArray());
        Console.WriteLine("The loadout screen is " + (room.choose.IsOpened ? "open" : "closed") + ", its rows:");
        foreach (BackpackItemChoosable row in Scenes.Rows<BackpackItemChoosable>(room.selectionContent))
        {
            Console.WriteLine("  " + row.ItemName);
        }
        Scenes.PressKey(KeyCode.Tab);
        Console.WriteLine("Tab while choosing: the backpack is " + (room.backpack.IsOpened ? "open" : "closed") + ".");
        Console.WriteLine("Fight!");
        room.loader.LoadScene("Battle");
        Scenes.FramesUntilScene("Battle", 20);

        Console.WriteLine("\n== The battle");
        Scenes.BattleScene battle = Scenes.Battle;
        string shown = null;
        // Stops after 20000 frames (2000 simulated seconds at 0.1 s each), when the active scene
        // is no longer Battle, or when the fail screen shows. A line is printed only when the
        // broadcast text changes.
        for (int frame = 0; frame < 20000 && SceneManager.GetActiveScene().name == "Battle" && !battle.failUI.activeSelf; frame++)
        {
            if (battle.broadcast.text != shown)
            {
                shown = battle.broadcast.text;
                Console.WriteLine(shown.Replace("\n", " ") + " | " + battle.playerHP.text + " " + battle.enemyHP.text);
            }
            Scenes.Frames(1);
        }
        Console.WriteLine("Player status:\n" + battle.playerStatusText.text);
        Console.WriteLine("Enemy status:\n" + battle.enemyStatusText.text);

        // An active fail screen means the battle was lost; otherwise the loop ended on a scene
        // change or on the frame limit.
        if (battle.failUI.activeSelf)
        {
            Console.WriteLine("\nThe fail screen is shown. The player clicks the main-menu button.");
            battle.toMainMenu.returnToMainMenu();
            Scenes.FramesUntilScene("MainMenu", 20);
            Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
            Scenes.MainMenu.exit.OnExitGame();
            // quitRequested only records the call to Application.Quit and is reset by
            // Engine.ClearWorld.
            Console.WriteLine("Exit: quitting " + (Application.quitRequested ? "asked" : "not asked") + ".");
        }
        else
        {
            Scenes.FramesUntilScene("Room" + rooms.CurrentRoom, 20);
            room = Scenes.Room;
            Console.WriteLine("\n== " + SceneManager.GetActiveScene().name + ", back from the won battle");
            Console.WriteLine("Reward: " + (room.claim.IsOpened ? room.claimTitle.text + " - " + room.claimDetails.text : "none"));
            PrintGates(room);
            // GetBool gives false for a parameter that was never set.
            Console.WriteLine("The enemy is " + (room.chestAnimator.GetBool("dead") ? "dead" : "alive") + ".");
        }
        return 0;
    }

    private static void PrintGates(Scenes.RoomScene room)
    {
        // A gate counts as blocked while its sign tilemap's GameObject is active.
        Console.WriteLine("Gates: up " + (room.gates.noEntranceUp.gameObject.activeSelf ? "blocked" : "open")
            + ", down " + (room.gates.noEntranceDown.gameObject.activeSelf ? "blocked" : "open"));
    }

    private static void PrintEquipments(string owner, Equipments.Equipment[] equipments)
    {
        Console.WriteLine(owner + "'s loadout:");
        foreach (Equipments.Equipment equipment in equipments)
        {
            Console.WriteLine("  " + equipment.counts + " x " + equipment.name);
        }
    }
}

/*
 * Builds each world through the Scenes and Game helpers and checks what a job leaves behind:
 * battles played frame by frame to a win or loss, chest claims, the loadout rows, Tab handling of
 * popups, fades before scene loads, menu buttons, sprite lookup, the object kept across loads, the
 * dropdown sample and the rarity draw. Each test first calls Game.Battle, Scenes.NewGame or
 * Engine.ClearWorld, then works on the shared singletons PlayerData, EnemyData and RoomManager.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test a job, started as the engine or a button starts it.
/// </summary>
public class JobTests
{
    [Fact]
    public void BattleRunsToAFinish()
    {
        // Seed 4; the player selects one copy each of ids 1 and 2 and the enemy one copy of id 3,
        // and Game.Battle has already waited up to 20 frames for the Battle scene.
        Scenes.BattleScene battle = Game.Battle(4, new[] { 1, 2 }, new[] { 3 });
        // The loop stops at the first of three events: the fail panel shows, the active scene
        // leaves Battle, or 5000 frames pass, which bounds a stalled battle.
        for (int frame = 0; frame < 5000 && SceneManager.GetActiveScene().name == "Battle" && !battle.failUI.activeSelf; frame++)
        {
            Scenes.Frames(1);
        }

        // The fail panel picks the outcome to check; if the bound ran out with neither event, the
        // Room9 check below fails.
        if (battle.failUI.activeSelf)
        {
            Assert.True(battle.playerStatus.nowHP <= 0);
            Assert.True(battle.loseMusic.isPlaying);
            Assert.EndsWith("Battle Finished! Player Lose!", battle.broadcast.text);
        }
        else
        {
            Assert.Equal("Room9", SceneManager.GetActiveScene().name);
            Assert.True(battle.enemyStatus.nowHP <= 0 && battle.playerStatus.nowHP > 0);
            Assert.True(battle.winMusic.isPlaying);
        }
        // Whichever way it ended, each HP label must read from the status values, e.g.
        // "PlayerHP:12/30".
        Assert.Equal("PlayerHP:" + battle.playerStatus.nowHP + "/" + battle.playerStatus.maxHP, battle.playerHP.text);
        Assert.Equal("EnemyHP:" + battle.enemyStatus.nowHP + "/" + battle.enemyStatus.maxHP, battle.enemyHP.text);
    }

    [Fact]
    public void ChestClaimsOnceAndRoomTenTurnsTheHud()
    {
        Scenes.NewGame(7, 10, false);
        Scenes.RoomScene room = Scenes.Room;

        // Touching the chest opens the claim popup, which the loop below closes one popup at a
        // time.
        Scenes.Collide(room.chest.gameObject, room.player);
        int popups = 0;
        // Each popup has already added its item, so with the nth popup open Game.Owned() is n; Tab
        // plus one frame closes it and may show the next.
        while (room.claim.IsOpened)
        {
            popups++;
            Assert.Equal(popups, Game.Owned());
            Scenes.PressKey(KeyCode.Tab);
            Scenes.Frames(1);
        }
        Assert.InRange(popups, 1, 2);
        Assert.True(room.chestAnimator.GetBool("opened"));
        // After the claim, room 10 shows the lower HUD and hides the upper one.
        Assert.True(room.hudDown.activeSelf);
        Assert.False(room.hudUp.activeSelf);

        // A second touch must open nothing and add nothing, so the chest claims only once.
        Scenes.Collide(room.chest.gameObject, room.player);
        Assert.False(room.claim.IsOpened);
        Assert.Equal(popups, Game.Owned());
    }

    [Fact]
    public void EnemyGetsTheLimitAndTheLoadoutScreenListsEachSelectedCopy()
    {
        Scenes.NewGame(3, 9, true);
        Scenes.RoomScene room = Scenes.Room;
        // The limit is 4 while the player selects 3 copies: two of id 1 and one of id 2.
        RoomManager.Instance.CurrentEquipLimit = 4;
        PlayerData.Instance.EquipmentList[0].ownCounts = 2;
        PlayerData.Instance.EquipmentList[1].ownCounts = 1;
        PlayerData.Instance.Select(1);
        PlayerData.Instance.Select(1);
        PlayerData.Instance.Select(2);

        Scenes.Collide(room.chest.gameObject, room.player);

        int enemyCopies = 0;
        // Copies are summed over counts, so the enemy total matches the limit 4, not the player's
        // 3 selections.
        foreach (Equipments.Equipment equipment in EnemyData.Instance.GetEquipmentsArray())
        {
            enemyCopies += equipment.counts;
        }
        Assert.Equal(4, enemyCopies);
        Assert.True(room.choose.IsOpened);
        List<string> rows = new List<string>();
        foreach (BackpackItemChoosable row in Scenes.Rows<BackpackItemChoosable>(room.selectionContent))
        {
            rows.Add(row.ItemName);
        }
        // Two rows for the two copies of id 1 and one for id 2.
        Assert.Equal(new[] { "Shortsword", "Shortsword", "Wooden Shield" }, rows);
    }

    [Fact]
    public void BackFromAWonBattleClaimsARewardAndOpensTheDownGate()
    {
        Scenes.BattleScene battle = Game.Battle(5);
        // With no equipment on either side, a sure non-critical player hit against 1 HP ends the
        // battle.
        Game.Sure(battle.playerStatus, true, false);
        battle.enemyStatus.nowHP = 1;

        // The win must bring Room9 back within 60 frames.
        Assert.True(Scenes.FramesUntilScene("Room9", 60));

        Scenes.RoomScene room = Scenes.Room;
        Assert.True(RoomManager.Instance.BeatEnemy && RoomManager.Instance.ReturnFromBattle);
        Assert.True(room.claim.IsOpened);
        Assert.Equal(1, Game.Owned());
        Assert.Single(Scenes.Rows<BackpackItem>(room.backpackContent));
        // The upper gate stays blocked while the lower one opens.
        Assert.True(room.gates.noEntranceUp.gameObject.activeSelf);
        Assert.False(room.gates.noEntranceDown.gameObject.activeSelf);
        Assert.True(room.chestAnimator.GetBool("dead"));

        // The dead chest no longer opens the choose screen.
        Scenes.Collide(room.chest.gameObject, room.player);
        Assert.False(room.choose.IsOpened);
    }

    [Fact]
    public void TabClosesTheClaimFirstTogglesTheBackpackAndIsIgnoredWhileChoosing()
    {
        Scenes.NewGame(2, 5, false);
        Scenes.RoomScene room = Scenes.Room;
        // Opens a claim popup directly, without a chest.
        room.ui.ClaimEquipmentUpdate();

        // The first Tab only closes the claim, so the backpack opens on the second.
        Scenes.PressKey(KeyCode.Tab);
        Assert.False(room.claim.IsOpened);
        Assert.False(room.backpack.IsOpened);
        Scenes.PressKey(KeyCode.Tab);
        Assert.True(room.backpack.IsOpened);
        Assert.True(room.ui.DisablePlayerControl());
        Scenes.PressKey(KeyCode.Tab);
        Assert.False(room.backpack.IsOpened);

        // With the choose screen open, Tab must leave the backpack shut.
        room.ui.ChooseEquipment();
        Scenes.PressKey(KeyCode.Tab);
        Assert.False(room.backpack.IsOpened);
    }

    [Fact]
    public void SelectAndDeselectChangeTheLoadoutRows()
    {
        Scenes.NewGame(1, 9, true);
        Scenes.RoomScene room = Scenes.Room;
        // Index 4 is id 5, as Game.Battle also maps id to id - 1; owning 2 copies makes the third
        // Select return false.
        PlayerData.Instance.EquipmentList[4].ownCounts = 2;

        Assert.True(PlayerData.Instance.Select(5));
        Assert.True(PlayerData.Instance.Select(5));
        Assert.False(PlayerData.Instance.Select(5));
        room.choose.Show();
        Assert.Equal(2, Scenes.Rows<BackpackItemChoosable>(room.selectionContent).Count);

        Assert.True(PlayerData.Instance.Deselect(5));
        // Refetch rebuilds the rows after Deselect, leaving one.
        room.selection.Refetch();
        List<BackpackItemChoosable> rows = Scenes.Rows<BackpackItemChoosable>(room.selectionContent);
        Assert.Single(rows);
        room.selection.ShowDetails(rows[0]);
        Assert.Equal("Scope", room.choosableTitle.text);
        Assert.Equal("Each Scope will increase your Critical Chance by 5%.", room.choosableDetails.text);
    }

    [Fact]
    public void SceneLoadsAfterTheFadeAndMenuButtonsWork()
    {
        Scenes.NewGame(1, 10, false);
        // The load waits on a fade: after 6 frames the room is still active, and the 7th frame
        // switches to Battle.
        Scenes.Room.loader.LoadScene("Battle");
        Scenes.Frames(6);
        Assert.Equal("Room10", SceneManager.GetActiveScene().name);
        Scenes.Frames(1);
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);

        Scenes.Battle.toMainMenu.returnToMainMenu();
        Assert.True(Scenes.FramesUntilScene("MainMenu", 20));
        // quitRequested stays false after the return to the menu and turns true once Exit is
        // pressed.
        Assert.False(Application.quitRequested);
        Scenes.MainMenu.exit.OnExitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void IconsAreLookedUpById()
    {
        Scenes.NewGame(1, 10, false);

        // Each looked-up sprite is named by its id as text.
        Assert.Equal("0", ItemSpritesManager.Instance.GetSpriteById(0).name);
        Assert.Equal("9", ItemSpritesManager.Instance.GetSpriteById(9).name);
        Assert.Equal("51", ItemSpritesManager.Instance.GetSpriteById(51).name);
    }

    [Fact]
    public void TheGameObjectSurvivesASceneLoad()
    {
        Scenes.GameManagerScene game = Scenes.NewGame(1, 10, false);
        Scenes.RoomScene room = Scenes.Room;
        room.loader.LoadScene("Battle");

        Assert.True(Scenes.FramesUntilScene("Battle", 20));
        // The game object and the RoomManager singleton outlive the load, while the room's UI
        // component compares equal to null.
        Assert.True(game.gameObject != null);
        Assert.Same(game.roomManager, RoomManager.Instance);
        Assert.True(room.ui == null);

        // A second RoomMusic added after the load leaves one after a frame.
        Scenes.Add<RoomMusic>("RoomMusic");
        Scenes.Frames(1);
        Assert.Single(Object.FindObjectsOfType<RoomMusic>());
    }

    [Fact]
    public void DropdownSampleShowsBothValuesOrAnError()
    {
        // Only the dropdown sample and its two dropdowns exist, with the sample's fields set by
        // name.
        Engine.ClearWorld();
        DropdownSample sample = Scenes.Add<DropdownSample>("DropdownSample");
        TextMeshProUGUI text = sample.gameObject.AddComponent<TextMeshProUGUI>();
        TMP_Dropdown without = Scenes.Add<TMP_Dropdown>("DropdownWithoutPlaceholder");
        TMP_Dropdown with = Scenes.Add<TMP_Dropdown>("DropdownWithPlaceholder");
        Scenes.Set(sample, "text", text);
        Scenes.Set(sample, "dropdownWithoutPlaceholder", without);
        Scenes.Set(sample, "dropdownWithPlaceholder", with);

        // A value of -1 on the placeholder dropdown counts as no selection and gives the error
        // text.
        with.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
        without.value = 2;
        with.value = 0;
        sample.OnButtonClick();
        // The text joins the values as "without - with".
        Assert.Equal("Selected values:\n2 - 0", text.text);
    }

    [Fact]
    public void RarityDrawFollowsItsThresholdsAndClaimsLandInTheirRange()
    {
        Scenes.NewGame(1, 10, false);
        for (int seed = 0; seed < 300; seed++)
        {
            // Reseeding before the draw makes it see the same first roll: e.g. 0.6 is not below
            // 0.54 but is below 0.89, so Rare.
            Random.InitState(seed);
            float roll = Random.value;
            Random.InitState(seed);
            Equipments.EquipmentInit.Rarity rarity = Equipments.EquipmentInit.RandomlyChooseRarity();
            Equipments.EquipmentInit.Rarity expected = roll < 0.54f ? Equipments.EquipmentInit.Rarity.Ordinary
                : roll < 0.89f ? Equipments.EquipmentInit.Rarity.Rare
                : roll < 0.99f ? Equipments.EquipmentInit.Rarity.Epic : Equipments.EquipmentInit.Rarity.Legend;
            Assert.Equal(expected, rarity);

            // Reseeding again makes the claim draw the same rarity, so the claimed item's index
            // must lie in that rarity's range.
            Random.InitState(seed);
            Equipments.Equipment claimed = PlayerData.Instance.ClaimAnEquipment();
            int position = PlayerData.Instance.EquipmentList.IndexOf(claimed);
            Assert.InRange(position, Equipments.EquipmentInit.GetRarityBegin(rarity), Equipments.EquipmentInit.GetRarityEnd(rarity));
        }
        // Each of the 300 seeds claims one item, giving 300 owned.
        Assert.Equal(300, Game.Owned());
    }
}

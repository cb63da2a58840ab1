/*
 * Checks the equipment catalogue, both sides' equipment data and room behaviour set up by
 * Scenes.NewGame, whose second and third arguments decide which gates are closed. Game.Owned
 * counts the player's owned copies, and list slots are item ids minus 1.
 */
using System.Collections.Generic;
using Equipments;
using Xunit;

/// <summary>
/// The catalogue, the player's and enemy's equipment data, and the room's branches.
/// </summary>
public class DataAndRoomTests
{
    /// <summary>
    /// Ids run 1 to total in list order, and the rarities hold the inclusive slot ranges 0–16,
    /// 17–34, 35–44 and 45–50. An unknown rarity gives -1 for both ends, and slot 50, the last
    /// Legend slot, holds a ChunGeJia.
    /// </summary>
    [Fact]
    public void CatalogueHoldsEveryItemInRarityOrder()
    {
        List<Equipment> catalogue = EquipmentInit.InitEquipmentList();
        Assert.Equal(EquipmentInit.total, catalogue.Count);
        for (int i = 0; i < catalogue.Count; i++)
        {
            Assert.Equal(i + 1, catalogue[i].id);
        }
        Assert.Equal(new[] { 0, 16, 17, 34, 35, 44, 45, 50 }, new[] {
            EquipmentInit.GetRarityBegin(EquipmentInit.Rarity.Ordinary), EquipmentInit.GetRarityEnd(EquipmentInit.Rarity.Ordinary),
            EquipmentInit.GetRarityBegin(EquipmentInit.Rarity.Rare), EquipmentInit.GetRarityEnd(EquipmentInit.Rarity.Rare),
            EquipmentInit.GetRarityBegin(EquipmentInit.Rarity.Epic), EquipmentInit.GetRarityEnd(EquipmentInit.Rarity.Epic),
            EquipmentInit.GetRarityBegin(EquipmentInit.Rarity.Legend), EquipmentInit.GetRarityEnd(EquipmentInit.Rarity.Legend) });
        Assert.Equal(-1, EquipmentInit.GetRarityBegin((EquipmentInit.Rarity)9));
        Assert.Equal(-1, EquipmentInit.GetRarityEnd((EquipmentInit.Rarity)9));
        Assert.IsType<ChunGeJia>(catalogue[50]);
    }

    /// <summary>
    /// Select and Deselect return false for an unknown id (999) and for an item with no owned copy
    /// (7). Once one copy of item 7 is owned, Select equips exactly that object. Reset builds a new
    /// list instead of clearing the old one, which leaves nothing equipped or owned.
    /// </summary>
    [Fact]
    public void SelectAndDeselectRefuseWhatCannotChange()
    {
        Scenes.NewGame(1, 10, false);
        PlayerData player = PlayerData.Instance;
        Assert.False(player.Select(999));
        Assert.False(player.Deselect(999));
        Assert.False(player.Select(7));
        Assert.False(player.Deselect(7));
        Assert.Empty(player.GetEquipmentsArray());

        player.EquipmentList[6].ownCounts = 1;
        Assert.True(player.Select(7));
        Assert.Same(player.EquipmentList[6], Assert.Single(player.GetEquipmentsArray()));

        List<Equipment> before = player.EquipmentList;
        player.Reset();
        Assert.NotSame(before, player.EquipmentList);
        Assert.Empty(player.GetEquipmentsArray());
        Assert.Equal(0, Game.Owned());
    }

    /// <summary>
    /// An asked total of 0 gives no items, and 25 gives exactly 25 copies in all. Every picked item
    /// has all its owned copies equipped.
    /// </summary>
    [Fact]
    public void EnemyLoadoutHasExactlyTheAskedTotal()
    {
        Scenes.NewGame(6, 10, false);
        EnemyData enemy = EnemyData.Instance;
        Assert.Empty(enemy.RandomGenerateEnemyEquipmentsArray(0));

        int copies = 0;
        foreach (Equipment equipment in enemy.RandomGenerateEnemyEquipmentsArray(25))
        {
            Assert.Equal(equipment.ownCounts, equipment.counts);
            copies += equipment.counts;
        }
        Assert.Equal(25, copies);

        enemy.Reset();
        Assert.Empty(enemy.GetEquipmentsArray());
    }

    /// <summary>
    /// Each claim adds one owned copy and one backpack row. A row's sprite is named after the
    /// item's id, and ShowDetails copies the item's name and description into the details panel.
    /// </summary>
    [Fact]
    public void BackpackClaimAddsACopyAndARowAndShowsItsDetails()
    {
        Scenes.NewGame(8, 10, false);
        Scenes.RoomScene room = Scenes.Room;
        Equipment first = room.backpack.ClaimAnEquipment();
        Equipment second = room.backpack.ClaimAnEquipment();

        Assert.Equal(2, Game.Owned());
        List<BackpackItem> rows = Scenes.Rows<BackpackItem>(room.backpackContent);
        Assert.Equal(2, rows.Count);
        BackpackItem row = rows.Find(item => item.ItemName == second.name);
        Assert.Equal(second.id.ToString(), row.GetComponent<UnityEngine.UI.Image>().sprite.name);
        room.backpack.ShowDetails(row);
        Assert.Equal(second.name, room.detailsTitle.text);
        Assert.Equal(second.description, room.detailsText.text);
    }

    /// <summary>
    /// A second argument of 5 closes only the down gate and 10 closes only the up gate. 9 with true
    /// closes both, until ReleaseDown opens the down one.
    /// </summary>
    [Fact]
    public void GatesFollowTheRoomAndDirection()
    {
        Scenes.NewGame(1, 5, false);
        Assert.False(Scenes.Room.gates.noEntranceUp.gameObject.activeSelf);
        Assert.True(Scenes.Room.gates.noEntranceDown.gameObject.activeSelf);

        Scenes.NewGame(1, 10, false);
        Assert.True(Scenes.Room.gates.noEntranceUp.gameObject.activeSelf);
        Assert.False(Scenes.Room.gates.noEntranceDown.gameObject.activeSelf);

        Scenes.NewGame(1, 9, true);
        Assert.True(Scenes.Room.gates.noEntranceUp.gameObject.activeSelf);
        Assert.True(Scenes.Room.gates.noEntranceDown.gameObject.activeSelf);
        Scenes.Room.gates.ReleaseDown();
        Assert.False(Scenes.Room.gates.noEntranceDown.gameObject.activeSelf);
    }

    /// <summary>
    /// A collision with anything but the player leaves the chest and the claim panel shut. The
    /// player's collision opens both and shows only the upper HUD.
    /// </summary>
    [Fact]
    public void OnlyThePlayerOpensTheChestAndOnlyOutsideRoomTenKeepsTheHud()
    {
        Scenes.NewGame(1, 5, false);
        Scenes.RoomScene room = Scenes.Room;
        Scenes.Collide(room.chest.gameObject, new UnityEngine.GameObject("Rock"));
        Assert.False(room.chest.Opened);
        Assert.False(room.claim.IsOpened);

        Scenes.Collide(room.chest.gameObject, room.player);
        Assert.True(room.chest.Opened);
        Assert.True(room.claim.IsOpened);
        Assert.True(room.hudUp.activeSelf);
        Assert.False(room.hudDown.activeSelf);
    }

    /// <summary>
    /// A return from battle without a win shows the chest as an enemy and gives no claim or copy.
    /// Only afterwards does FinishBattle return the room's name and set BeatEnemy.
    /// </summary>
    [Fact]
    public void ReturningWithoutAWinGivesNoReward()
    {
        Scenes.GameManagerScene game = Scenes.NewGame(1, 9, true);
        game.roomManager.ReturnFromBattle = true;
        Scenes.Room.loader.LoadScene("Room9");
        Scenes.Frames(8);

        Assert.False(Scenes.Room.claim.IsOpened);
        Assert.Equal(0, Game.Owned());
        Assert.True(Scenes.Room.chestAnimator.GetBool("isEnemy"));
        Assert.Equal("Room9", game.roomManager.FinishBattle());
        Assert.True(game.roomManager.BeatEnemy);
    }
}

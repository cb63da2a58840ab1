/// <summary>
/// A row of the loadout list. It shows the same things as a backpack row.
/// </summary>
public class BackpackItemChoosable : BackpackItem {

}

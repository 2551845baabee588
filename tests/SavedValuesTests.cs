/*
 * Checks the Inventory's saved owned lists and item counts. Each test points PlayerPrefs at its
 * own new temporary file, so values do not carry over between tests. The assembly attribute turns
 * off parallel runs, since the tests share static engine state.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SavedValuesTests
{
    static string FreshPrefs()
    {
        string file = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid() + ".json");
        PlayerPrefs.UseFile(file);
        return file;
    }

    [Fact]
    public void OwnedListsStartWithHeroAndBoomZeroButNoEffect()
    {
        FreshPrefs();
        Assert.Equal(0, Inventory.IsHaveCharacter(0));
        Assert.Equal(0, Inventory.IsHaveBoom(0));
        // IsHave gives the index in the owned list, or -1 when the item is absent. Effects start
        // empty, so effect 3 lands at index 0.
        Assert.Equal(-1, Inventory.IsHaveEffect(0));
        Inventory.EFFECTS.AddItem(3);
        Assert.Equal(0, Inventory.IsHaveEffect(3));
    }

    [Fact]
    public void ItemsAreAddedCountedAndUsed()
    {
        FreshPrefs();
        Inventory.TryToAddItem(5);
        Inventory.TryToAddItem(5);
        Assert.Equal(2, Inventory.GetNumberItem(5));
        Assert.True(Inventory.UseItem(5));
        Assert.Equal(1, Inventory.GetNumberItem(5));
        Assert.False(Inventory.UseItem(9));
    }
}

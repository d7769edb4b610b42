/*
 * These checks probe the edges behind the jobs: saved lock flags against defaults, the last slot
 * of each menu, where a dropped topping survives, the picture thresholds while stirring and
 * kneading, and an onion piece dropped too early. They use the same command scripts as the jobs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on, at their edges.</summary>
public class RuleTests : Play
{
    [Fact]
    public void SavedLockFlagsReplaceTheDefaults()
    {
        // This is saved before the first wait, so start-up reads it; only the beverage flags
        // change, while the sauce flags keep their default.
        PlayerPrefsX.SetBoolArray("_isBeveragelock", new[] { true, false, false });
        Do("wait 0.3");
        Assert.Equal(new[] { true, false, false }, Core.main._isBeveragelock);
        Assert.Equal(new[] { false, false, true }, Core.main._isSaucelock);
    }

    [Fact]
    public void DrinkAndCheeseMenusEndWithAnOpenNoneSlot()
    {
        Do(ToStep4);
        foreach (var menu in new[] { "DrinkMenu", "CheeseMenu" })
        {
            // Index 3 exists only in the drink and cheese menus; the sauce menu's last item is
            // index 2.
            var slot = Item(menu, 3);
            Assert.Equal("none", slot.GetComponent<Image>().sprite.name);
            Assert.False(slot.GetComponent<SideDish>()._isLockPic.activeSelf);
        }
        Assert.Equal("sauce2", Item("SauceMenu", 2).GetComponent<Image>().sprite.name);
    }

    [Theory]
    [InlineData("9 3", 1)]
    [InlineData("0 4", 1)]
    [InlineData("5 -1", 2)]
    public void AToppingOverTheBinOrOffTheDishIsRemoved(string dropAt, int childrenOfDish)
    {
        // Starting from 6 0.5, drops at 9 3 and 0 4 leave the dish at its base count of 2
        // children, while 5 -1 keeps the topping for 3.
        Do(ToStep4, FryByButton, "tap sauce 0", "press 6 0.5", $"move {dropAt}", "wait 0.1", "release", "wait 0.3");
        Assert.Equal(childrenOfDish + 1, O("Pizza").transform.childCount);
    }

    [Fact]
    public void StirringChangesTheMixPictureInStages()
    {
        // This replays Step2 up to the spoon grab. The mix picture is hidden for strokes 1–4, then
        // shows mix0 for 5–11, mix1 for 12–16, mix2 for 17–21 and mix3 at 22, indexed by count -
        // 1.
        Do(Step1, Step2.Substring(0, Step2.IndexOf("press 4 2")), "press 4 2");
        string[] expected = { null, null, null, null, "mix0", "mix0", "mix0", "mix0", "mix0", "mix0", "mix0",
            "mix1", "mix1", "mix1", "mix1", "mix1", "mix2", "mix2", "mix2", "mix2", "mix2", "mix3" };
        for (int count = 1; count <= 22; count++)
        {
            Do(count % 2 == 1 ? "move 0 -1.5" : "move 2 -1.5", "wait 0.02");
            Assert.Equal(count, Spoon_Step02.main._MixCount);
            Assert.Equal(expected[count - 1], O("MixIngredients").activeSelf ? Sprite("MixIngredients") : null);
        }
        Assert.False(O("Spoon2").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void KneadingChangesTheFlourAt26And51()
    {
        Do(Step1, Step2, "press 4 0");
        // Strokes are added in pairs until each target count is reached; the flour picture is
        // flour0 at 25, flour1 from 26 to 50 and flour2 from 51.
        foreach (var (strokes, flour) in new[] { (25, "flour0"), (26, "flour1"), (50, "flour1"), (51, "flour2") })
        {
            while (Step03.main._FlourCount < strokes) Do("move 0 0", "wait 0.02", "move 4 0", "wait 0.02");
            Assert.Equal(flour, Sprite("Dough"));
        }
        Assert.Equal(99, Step03.main._FlourCount);
    }

    [Fact]
    public void AnOnionPieceDroppedBeforeItIsReadyIsNotCounted()
    {
        // The piece is held in the egg for only 0.5 s instead of 2.2 s, so the drop is not counted
        // and its collider stays on, letting it be picked up again.
        Do(Begin, Onion(0, 0.5f));
        Assert.Equal(0, O("Step01").GetComponent<Onion_dish>()._OnDish);
        Assert.True(O("Onion0").GetComponent<BoxCollider2D>().enabled);
    }
}

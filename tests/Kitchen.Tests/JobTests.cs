/*
 * Each test starts from a freshly loaded Main scene with cleared prefs, then drives it with text
 * commands and checks which objects are active, sprite names, parents, positions and printed
 * lines. Later tests replay Play's scripts Step1, Step2, Step3, ToStep4 and FryByButton, so any
 * change to an earlier stage's positions or timings breaks every test after it. O picks the last
 * object with a name, so clones and reloaded objects resolve to the newest one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job of shared/DESIGN.md, played from the start of the scene.</summary>
public class JobTests : Play
{
    [Fact]
    public void StartUpGivesPicturesThenBuildsTheMenus()
    {
        // Milk already has its picture before any wait, while SauceMenu is empty; after 0.3 s the
        // menus hold 3, 4 and 4 items.
        Assert.Equal("milk", Sprite("Milk"));
        Assert.Equal(0, O("SauceMenu").transform.childCount);
        Do("wait 0.3");
        Assert.Equal("ui0", O("Start").GetComponent<Image>().sprite.name);
        Assert.True(O("Home").activeSelf);
        // With empty prefs, only the third sauce and cheese items start locked.
        Assert.Equal(new[] { false, false, true }, Core.main._isSaucelock);
        Assert.Equal(new[] { false, false, true }, Core.main._isCheeseLock);
        Assert.Equal(3, O("SauceMenu").transform.childCount);
        Assert.Equal(4, O("DrinkMenu").transform.childCount);
        Assert.Equal(4, O("CheeseMenu").transform.childCount);
    }

    [Fact]
    public void StartCookingShowsTheHintFingerUntilTouched()
    {
        // "press -7 3" is where the first onion piece sits (Onion(0) presses at y = 3 - 2*0), so
        // touching it hides the finger.
        Do("wait 0.3", "tap start", "wait 1.1");
        Assert.False(O("MainMenu").activeSelf);
        Assert.True(O("Step01").activeSelf);
        Assert.True(O("Finger").GetComponent<Image>().enabled);
        Do("press -7 3", "wait 0.1");
        Assert.False(O("Finger").GetComponent<Image>().enabled);
        Assert.Contains("clip: Finger Step01", Output.ToString());
    }

    [Fact]
    public void StepOneCoatsFourOnionPiecesAndHandsOnToStepTwo()
    {
        // Begin taps start and both eggs; the spoon clip is printed once 0.4 s have passed.
        Do(Begin, "wait 0.4");
        Assert.Contains("clip: Spoon Spoon", Output.ToString());
        // Dragging the first piece to the origin activates WellDish.
        Do("press -7 3", "move 0 0", "wait 0.1");
        Assert.True(O("WellDish").activeSelf);
        Do("wait 2.1");
        // The precision argument 1 compares values rounded to one decimal, so the blue channel
        // must have faded to about 0 after 2.1 s held there.
        Assert.Equal(0, O("Onion0").GetComponent<SpriteRenderer>().color.b, 1);
        // Dropping at 6 0 counts the piece and moves it under WellDish.
        Do("move 6 0", "release", "wait 0.6");
        Assert.Equal(1, O("Step01").GetComponent<Onion_dish>()._OnDish);
        Assert.Equal("WellDish", O("Onion0").transform.parent.gameObject.name);
        // Pieces 1 to 3 start at y = 1, -1 and -3; after the fourth drop plus 3 s the scene swaps
        // Step01 for Step02.
        Do(Onion(1), Onion(2), Onion(3), "wait 3");
        Assert.False(O("Step01").activeSelf);
        Assert.True(O("Step02").activeSelf);
    }

    [Fact]
    public void StepTwoTakesSixIngredientsThenStirsIntoStepThree()
    {
        // Ingredient 0 is dragged from -7 3 to 0 -1, which puts PreMilk on SpotMilk.
        Do(Step1, Ingredient(0));
        Assert.Equal(O("SpotMilk").transform.position, O("PreMilk").transform.position);
        Assert.True(O("Milk").activeSelf);
        Assert.False(O("PreBread").activeSelf);
        // PreBread shows only once the three left-hand ingredients (x = -7) are placed; the last
        // three come from x = 7.
        Do(Ingredient(1), Ingredient(2));
        Assert.True(O("PreBread").activeSelf);
        Do(Ingredient(3), Ingredient(4), Ingredient(5));
        Assert.Equal(6, Spoon_Step02.main._Step);
        // Grabbing the spoon at 4 2, 22 strokes reach the final mix picture.
        Do("press 4 2", Strokes("0 -1.5", "2 -1.5", 22));
        Assert.Equal("mix3", Sprite("MixIngredients"));
        Do("release", "wait 3");
        Assert.True(O("Step03").activeSelf);
        Assert.False(O("Step02").activeSelf);
        Assert.Equal("ui2", O("Progress").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void HoldingTheSpoonPastTheMixEndsStepTwoOnce()
    {
        // The first Do mixes, waits 2.7 s while still holding, then releases; the second runs 51
        // in-out pairs (102 moves, as in Step3) without waits, and the scene must still land on
        // Step04.
        Do(Step1, Ingredients, "press 4 2", Strokes("0 -1.5", "2 -1.5", 22), "wait 2.7", "release");
        Do("press 4 0", string.Concat(Enumerable.Repeat("move 0 0\nmove 4 0\n", 51)).TrimEnd(), "release", "wait 4.6");
        Assert.True(O("Step04").activeSelf);
        Assert.False(O("Finger").GetComponent<Image>().enabled);
    }

    [Fact]
    public void StepThreeKneadsPastFiftyIntoStepFour()
    {
        // After 52 strokes the dough shows flour1; 50 more make 102, as in Step3.
        Do(Step1, Step2, "press 4 0", Strokes("0 0", "4 0", 52));
        Assert.Equal("flour1", Sprite("Dough"));
        Do(Strokes("0 0", "4 0", 50), "release", "wait 3.4");
        Assert.True(O("Step04").activeSelf);
        Assert.False(O("Step03").activeSelf);
        Assert.True(O("SideDishPanel").activeSelf);
        Assert.False(O("Home").activeSelf);
    }

    [Fact]
    public void FryerButtonFriesForFiveSecondsThenShowsTheDish()
    {
        // The fryer button sits at 0 -2.5; the dish is still hidden at 4.9 s and shown by 7.2 s,
        // the wait FryByButton uses.
        Do(ToStep4, "press 0 -2.5", "release", "wait 4.9");
        Assert.False(O("Pizza").activeSelf);
        Do("wait 2.3");
        Assert.True(O("Pizza").activeSelf);
        Assert.Equal("fried", Sprite("Pizza"));
        Assert.True(O("Done").activeSelf);
        Assert.True(O("EatAgain").activeSelf);
        Assert.True(O("HitBox").activeSelf);
        Assert.False(O("Restart").activeSelf);
    }

    [Fact]
    public void BowlInTheFryerFriesThePiecesAndTheFoodStaysOnTheDish()
    {
        // Dragging from -6 0 to the origin fries the pieces instead of the button; the second drag
        // carries FryFood onto the dish.
        Do(ToStep4, "press -6 0", "move 0 0", "wait 0.1", "release", "wait 3.5");
        Assert.Equal("button2", Sprite("FryerButton"));
        Assert.True(O("Pizza").activeSelf);
        Assert.Equal("FryFood", O("Piece0").transform.parent.gameObject.name);
        Do("press 0 0", "move 6 0", "wait 0.1", "release", "wait 1.1");
        Assert.Equal("Pizza", O("FryFood").transform.parent.gameObject.name);
        Assert.False(O("FryerButton").activeSelf);
        Assert.False(O("Restart").activeSelf);
    }

    [Fact]
    public void OpenSideDishesGoOnTheDish()
    {
        // Index 3 of drink and cheese, tapped later, hides Beverage and Cheese again.
        Do(ToStep4, FryByButton, "tap sauce 1", "tap drink 1", "tap cheese 0");
        Assert.Equal("sauce1", O("Topping(Clone)").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(O("Pizza").transform, O("Topping(Clone)").transform.parent);
        Assert.True(O("Beverage").activeSelf);
        Assert.Equal("drink1", Sprite("Beverage"));
        Assert.Equal("cheese0", Sprite("Cheese"));
        Do("tap drink 3", "tap cheese 3");
        Assert.False(O("Beverage").activeSelf);
        Assert.False(O("Cheese").activeSelf);
    }

    [Theory]
    [InlineData("sauce", "_isSaucelock")]
    [InlineData("drink", "_isBeveragelock")]
    [InlineData("cheese", "_isCheeseLock")]
    public void LockedItemOpensOnlyWhenTheRewardedAdIsWatched(string menu, string key)
    {
        // Maps the menu word to its container object.
        var container = menu == "sauce" ? "SauceMenu" : menu == "drink" ? "DrinkMenu" : "CheeseMenu";
        // Without a queued answer the ad prints "not watched", the lock stays and nothing is
        // saved, so GetBoolArray returns an empty array.
        Do(ToStep4, $"tap {menu} 2");
        Assert.Contains("ad: rewardedVideo not watched", Output.ToString());
        Assert.True(Item(container, 2).GetComponent<SideDish>()._isLockPic.activeSelf);
        Assert.Empty(PlayerPrefsX.GetBoolArray(key));
        // The queued Finished answer is consumed by the next tap; one extra frame of 0.02 s lets
        // the unlock show.
        Advertisement.AnswerNextForTest(ShowResult.Finished);
        Do($"tap {menu} 2", "wait 0.02");
        Assert.False(Item(container, 2).GetComponent<SideDish>()._isLockPic.activeSelf);
        Assert.Equal(new[] { false, false, false }, PlayerPrefsX.GetBoolArray(key));
        // Going home and replaying to step four keeps the item open, because the saved flags now
        // replace the defaults.
        Do("tap home", ToStep4);
        Assert.False(Item(container, 2).GetComponent<SideDish>()._isLockPic.activeSelf);
    }

    [Fact]
    public void ToppingsLeftOnTheDishStayAndStopMovingWhenReadyToEat()
    {
        // A count of 2 means the first topping, dropped at 0 4, was removed; the second, kept at 6
        // -0.5, makes 3.
        Do(ToStep4, FryByButton, "tap sauce 0", "press 6 0.5", "move 0 4", "wait 0.1", "release", "wait 0.3");
        Assert.Equal(2, O("Pizza").transform.childCount);
        Do("tap sauce 0", "press 6 0.5", "move 6 -0.5", "wait 0.1", "release", "wait 0.3");
        Assert.Equal(3, O("Pizza").transform.childCount);
        // After tapping done, dragging the kept topping does nothing: it stays at 6 -0.5 with z =
        // 90.
        Do("tap done", "press 6 -0.5", "move 0 4", "wait 0.1", "release", "wait 0.3");
        Assert.Equal(new Vector3(6, -0.5f, 90), O("Topping(Clone)").transform.position);
    }

    [Fact]
    public void EatingLeavesBitesDrainsTheDrinkAndStartsAgain()
    {
        // The presses leave a bite mark at 6 -1 (z = -5) and raise EatPiece0's count to 1.
        Do(ToStep4, FryByButton, "tap drink 0", "press 6 -1", "release", "press 5 1.2", "release");
        Assert.Equal(new Vector3(6, -1, -5), O("BiteMark(Clone)").transform.position);
        Assert.Equal(1, O("EatPiece0").GetComponent<Onion>()._EatCount);
        // Holding at 9 -2 for 6.2 s still shows the drink; one more 0.02 s frame hides it.
        Do("press 9 -2", "wait 6.2");
        Assert.True(O("Beverage").GetComponent<SpriteRenderer>().enabled);
        Do("wait 0.02");
        Assert.False(O("Beverage").GetComponent<SpriteRenderer>().enabled);
        Do("release");
        // Eat-again clears every bite mark and puts the drink back at 9 -2 with z = 90.
        Do("tap eatagain");
        Assert.DoesNotContain(Engine.Objects, g => g.name == "BiteMark(Clone)");
        Assert.True(O("Beverage").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(new Vector3(9, -2, 90), O("Beverage").transform.position);
        Do("tap cookagain", "wait 1.1");
        Assert.Contains("clip: Pizza FryerDown", Output.ToString());
        Assert.True(O("Fryer").activeSelf);
    }

    [Fact]
    public void RestartLoadsTheSceneAgainAndAsksForAnAd()
    {
        // After restart only one Core exists, so the reloaded scene does not duplicate it.
        Do(Step1, "tap restart");
        Assert.Contains("ad: video", Output.ToString());
        Assert.True(O("MainMenu").activeSelf);
        Assert.False(O("Step01").activeSelf);
        Assert.Single(Engine.Objects, g => g.name == "Core");
    }
}

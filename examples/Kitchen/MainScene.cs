using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The editor's part: builds scene "Main" in code with the objects, components, inspector values and
/// button wiring that the scripts use. Sprites and sounds are named placeholders. Every object lies
/// on the plane z = 90, so the pointer picks the one created last where several overlap.
/// </summary>
public static class MainScene
{
    /// <summary>The UI buttons: each gives its button object for an index and what a click does.</summary>
    public static Dictionary<string, Func<int, (GameObject button, Action click)>> Buttons;

    static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float w = 1, float h = 1, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, 90);
        go.transform.localScale = new Vector3(w, h, 1);
        go.SetActive(active);
        return go;
    }

    static Sprite Pic(string name) => new Sprite { name = name };
    static Sprite[] Pics(string name, int count) => Enumerable.Range(0, count).Select(i => Pic(name + i)).ToArray();

    /// <summary>An object with a sprite and, when it is touched or dragged, a box collider.</summary>
    static GameObject Thing(string name, GameObject parent, float x, float y, float w = 1, float h = 1, bool active = true, bool collider = true)
    {
        var go = Obj(name, parent, x, y, w, h, active);
        go.AddComponent<SpriteRenderer>().sprite = Pic(name.ToLower());
        if (collider) go.AddComponent<BoxCollider2D>();
        return go;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        var go = Obj(name, parent, active: active);
        go.AddComponent<Image>();
        return go;
    }

    static (GameObject, Action) Item(GameObject menu, int i, Action<SideDish> click)
    {
        var item = i < menu.transform.childCount ? menu.transform.GetChild(i).gameObject : null;
        return (item, () => click(item.GetComponent<SideDish>()));
    }

    public static void Build()
    {
        Obj("Main Camera", null).AddComponent<Camera>();
        var coreObject = Obj("Core", null);
        var core = coreObject.AddComponent<Core>();
        coreObject.AddComponent<AudioSource>();
        coreObject.AddComponent<UnityAds>();

        // Prefabs live under an inactive holder, so the originals never run.
        var prefabs = Obj("Prefabs", null, active: false);
        GameObject MenuItem(string name)
        {
            var item = Ui(name, prefabs);
            var side = item.AddComponent<SideDish>();
            side._isLockPic = Ui("Lock", item);
            return item;
        }
        core._PrefabImage = MenuItem("SauceItem");
        core._PrefabImage02 = MenuItem("DrinkItem");
        core._PrefabImage03 = MenuItem("CheeseItem");
        core._PrefabTopping = Thing("Topping", prefabs, 6, 0.5f, 0.8f, 0.8f);
        core._PrefabTopping.AddComponent<Topping>();
        var biteMark = Thing("BiteMark", prefabs, 0, 0, collider: false);

        core._Sauce = Pics("sauce", 3);
        core.Beverage = Pics("drink", 3);
        core._Cheese = Pics("cheese", 3);
        core._UI = Pics("ui", 12);
        core._UI[11].name = "none";
        core._Sound = Enumerable.Range(0, 12).Select(i => new AudioClip { name = "sound" + i }).ToArray();
        core._MixIngredientsPicture = Pics("mix", 4);
        core._FlourOnStep3 = Pics("flour", 4);
        core._FlourOnStep3[3].name = "fried";
        core._ButtonPicture = Pics("button", 3);
        core._MilkPicture = Pic("milk");
        core._SaltPicture = Pic("salt");
        core._SugarPicture = Pic("sugar");
        core._PreMilkPicture = Pic("premilk");
        core._PreSaltPicture = Pic("presalt");
        core._PreSugarPicture = Pic("presugar");
        core._PreBeadPicture = Pic("prebread");
        core._PreSpicesPicture = Pic("prespices");
        core._PreFlourPicture = Pic("preflour");
        core._SpicesPicture = Pic("spices");
        core._BreadPicture = Pic("bread");
        core._FlourPicture = Pic("flour");
        core._Spoon2Picture = Pic("spoon2");
        core._MixedBowlPicture = Pic("mixedbowl");

        // UI
        var canvas = Obj("Canvas", null);
        canvas.AddComponent<UnityAds>();
        var mainMenu = core._MainMenu = Obj("MainMenu", canvas);
        core._ButtonUI = new GameObject[12];
        core._ButtonUI[0] = Ui("Start", mainMenu);
        core._ButtonUI[1] = Ui("Progress", canvas);
        for (int i = 2; i < 9; i++) core._ButtonUI[i] = Ui("UI" + i, canvas);
        core._ButtonUI[9] = Ui("Home", canvas, active: false);
        var finger = Ui("Finger", canvas).AddComponent<Tutorial_Finger>();
        finger.gameObject.AddComponent<Animation>();
        var panel = core._SideDishPanel = Obj("SideDishPanel", canvas, active: false);
        core._ContantForSauce = Obj("SauceMenu", panel);
        core._ContantForBeverage = Obj("DrinkMenu", panel);
        core._ContantForCheese = Obj("CheeseMenu", panel);
        var cookAgain = Ui("CookAgain", panel);
        core._ButtonUI[10] = Ui("PanelHome", panel);
        core._ButtonUI[11] = Ui("Restart", canvas);
        var done = core._Done = Ui("Done", canvas, active: false);
        var eatAgain = Ui("EatAgain", canvas, active: false);

        // Step 1: coat the onion pieces in egg and put them on the plate.
        var step1 = core._Step01 = Obj("Step01", null, active: false);
        var dish = step1.AddComponent<Onion_dish>();
        dish._Step1 = step1;
        var eggBox = Ui("EggBox", step1);
        dish._Blow = Thing("Bowl", step1, 0, 0, 3.5f, 3.5f, collider: false);
        var eggs = new[] { Thing("Egg0", step1, -0.5f, 0, active: false), Thing("Egg1", step1, 0.5f, 0, active: false) };
        var mixEggs = dish._MxEggs = Thing("MixEggs", step1, 0, 0, 3, 3);
        dish._EmpltyDish = Thing("EmptyDish", step1, 6, 0, 3, 3, collider: false);
        dish._Welldish = Thing("WellDish", step1, 6, 0, 3, 3, active: false);
        dish._Welldish.AddComponent<WellDish>();
        dish._Welldish.AddComponent<Animation>();
        dish._Cone_GameObject = Thing("Cone1", step1, 0, 4, active: false, collider: false);
        var spoonObject = Thing("Spoon", step1, 3, 3);
        var spoon = spoonObject.AddComponent<Spoon>();
        spoon._Eggs = eggs;
        spoon._MixEggs = mixEggs;
        spoonObject.AddComponent<Animation>();
        spoonObject.AddComponent<AudioSource>();
        for (int i = 0; i < 4; i++)
        {
            var piece = Thing("Onion" + i, step1, -7, 3 - 2 * i);
            var onion = piece.AddComponent<Onion>();
            onion._Step = 1;
            onion._Mixeggs = mixEggs;
            onion._Yellow = new Color(1, 1, 1, 1);
            piece.AddComponent<Animation>();
            piece.AddComponent<CheckOnTouch>();
        }

        // Step 2: put the six ingredients in the bowl, then stir.
        var step2 = dish._Step2 = Obj("Step02", null, active: false);
        var bowl2 = Thing("Bowl2", step2, 0, -1, 4, 3);
        bowl2.AddComponent<Animation>();
        string[] names = { "Milk", "Salt", "Sugar", "Bread", "Spices", "Flour" };
        var shown = new GameObject[6];
        var pre = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            float x = i % 3 - 1, y = i < 3 ? -0.5f : -1.5f;
            var spot = Obj("Spot" + names[i], step2, x, y, 0.5f, 0.5f);
            spot.AddComponent<BoxCollider2D>();
            shown[i] = Thing(names[i], step2, x, y, 0.5f, 0.5f, active: false, collider: i == 4);
            pre[i] = Thing("Pre" + names[i], step2, i < 3 ? -7 : 7, 3 - 2 * (i % 3), active: i < 3);
            var ingredient = pre[i].AddComponent<PreObject>();
            ingredient._Blow = bowl2;
            ingredient._Spot = spot;
            ingredient._ShowObject = shown[i];
            pre[i].AddComponent<Animation>();
        }
        (core._Milk, core._Salt, core._Sugar, core._Bread, core._Spices, core._Flour) = (shown[0], shown[1], shown[2], shown[3], shown[4], shown[5]);
        (core._PreMilk, core._PreSalt, core._PreSugar, core._PreBead, core._PreSpices, core._PreFlour) = (pre[0], pre[1], pre[2], pre[3], pre[4], pre[5]);
        var spoon2 = core._Spoon2 = Thing("Spoon2", step2, 4, 2);
        spoon2.AddComponent<Animation>();
        var stir = spoon2.AddComponent<Spoon_Step02>();
        stir._SubStepObject = new[] { pre[3], pre[4], pre[5] };
        stir._HideObject = shown;
        stir._Spice = shown[4];
        stir._Blow = bowl2;
        stir._MixObject = core._MixIngredients = Thing("MixIngredients", step2, 0, -1, 2, 1, active: false, collider: false);
        stir._ThisStepGameObject = step2;
        stir._ConeGameObject = Thing("Cone2", step2, 0, 4, active: false, collider: false);

        // Step 3: knead the dough.
        var step3 = stir._NextStepGameObject = Obj("Step03", null, active: false);
        var knead = step3.AddComponent<Step03>();
        knead._ThisStep = step3;
        core._MixedBowl = Thing("MixedBowl", step3, 0, 0, 4, 4, collider: false);
        knead._Flour = Thing("Dough", step3, 0, 0, 3, 3);
        knead._Flour.AddComponent<Animation>();
        knead._Kneading = Thing("Kneader", step3, 4, 0);
        knead._Kneading.AddComponent<Kneading_Script>()._Flour = knead._Flour;
        knead._Cone = Thing("Cone3", step3, 0, 4, active: false, collider: false);
        knead._SideDish = panel;
        knead._HomeButton = core._ButtonUI[9];

        // Step 4: fry by the button, or put the bowl in the fryer; then side dishes and eating.
        var step4 = knead._NextStep = Obj("Step04", null, active: false);
        var fryer = Thing("Fryer", step4, 0, 0, 4, 3);
        fryer.AddComponent<Animation>();
        var buttonObject = core._Button = Thing("FryerButton", fryer, 0, -2.5f);
        var button = buttonObject.AddComponent<FlyerButton>();
        button._lightOn = Thing("Light", fryer, 0, 2, active: false, collider: false);
        button._Fryer = fryer;
        var pizza = core._Pizza = button._Pizza = button._WellDish = Thing("Pizza", step4, 6, 0, 3, 3, active: false);
        pizza.AddComponent<Animation>();
        var bowl4 = Thing("FryBowl", step4, -6, 0, 2, 2);
        bowl4.AddComponent<Animation>();
        var fryBowl = bowl4.AddComponent<Ingredients_Bowl>();
        fryBowl._Fryer = fryer;
        var fryFood = Thing("FryFood", step4, 0, 0, 2, 1.5f);
        fryFood.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        fryBowl._Food = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var piece = fryBowl._Food[i] = Thing("Piece" + i, bowl4, -6.5f + i % 2, i < 2 ? 0.5f : -0.5f, 0.5f, 0.5f);
            piece.GetComponent<BoxCollider2D>().enabled = false;
            var onion = piece.AddComponent<Onion>();
            onion._Step = 3;
            onion._Fryer = fryer;
            onion._FryObject = onion._TempFood = fryFood;
            onion._Alpha = new Color(1, 1, 1, 0);
            piece.AddComponent<Animation>();
            piece.AddComponent<AudioSource>();
        }
        var fly = fryFood.AddComponent<FlyObject>();
        (fly._Welldish, fly._FryObject, fly._Fryer, fly._FryerButton, fly._Sidedish, fly._RestartButton) = (pizza, fryFood, fryer, buttonObject, panel, core._ButtonUI[11]);
        var hitBox = button._EatAgainHitBox = Obj("HitBox", step4, 6, 0, 3, 3, active: false);
        hitBox.AddComponent<BoxCollider2D>();
        var eat = hitBox.AddComponent<EatHitBox_Scrpt>();
        eat._EatImage = biteMark;
        for (int i = 0; i < 2; i++)
        {
            var piece = Thing("EatPiece" + i, pizza, 5 + 2 * i, 1.2f, 0.6f, 0.6f);
            piece.AddComponent<Onion>()._Step = 4;
            piece.AddComponent<Animation>();
        }
        var cup = Obj("Drink", step4, 9, -2, 1.5f, 2);
        cup.AddComponent<BoxCollider2D>();
        var drink = cup.AddComponent<Drink_Beverage>();
        drink._TempBeverage = core._BeverageGameObject = Thing("Beverage", cup, 9, -2, 1.5f, 2, active: false, collider: false);
        core._CheeseGameObject = Thing("Cheese", step4, 3.5f, -3, active: false, collider: false);
        core._Bin = Thing("Bin", step4, 9, 3, 2, 2);
        button._Cone = Thing("Cone4", step4, 0, 4, active: false, collider: false);
        button._EatAgainButton = eatAgain;
        button._DoneButton = done;

        Buttons = new Dictionary<string, Func<int, (GameObject, Action)>>
        {
            ["start"] = i => (core._ButtonUI[0], () => { mainMenu.SetActive(false); step1.SetActive(true); finger._StartProcress(); }),
            ["egg"] = i => (i < 2 ? eggBox : null, () => eggs[i].SetActive(true)),
            ["sauce"] = i => Item(core._ContantForSauce, i, s => s._ChangeImageSauce()),
            ["drink"] = i => Item(core._ContantForBeverage, i, s => s._ChangeImageBe()),
            ["cheese"] = i => Item(core._ContantForCheese, i, s => s._ChangeImageCheese()),
            ["done"] = i => (done, core.increseStep_Food),
            ["eatagain"] = i => (eatAgain, () => { eat._Restart(); drink._Reset(); }),
            ["cookagain"] = i => (cookAgain, button._HidePizza),
            ["home"] = i => (core._ButtonUI[9].activeInHierarchy ? core._ButtonUI[9] : core._ButtonUI[10], core._Restart),
            ["restart"] = i => (core._ButtonUI[11], core._Restart),
        };
    }
}

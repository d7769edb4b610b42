/*
 * Runs the cooking scene from one component. Start publishes itself as the static main and copies
 * inspector sprites onto the ingredient scene objects. After 0.2 seconds it sets up menu button
 * images and loads the unlock state. Loading reads three bool arrays through PlayerPrefsX, fills
 * in defaults where none are stored, then rebuilds the sauce, beverage and cheese picker grids
 * from prefabs. Each grid tile carries a SideDish that reads Core.main for sprites, sounds and
 * target objects, so main must be set before any tile's Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Core : MonoBehaviour {

    /// <summary>
    /// Static handle to this component, assigned in Start and read by every SideDish tile.
    /// </summary>
    public static Core main;

    [Header("Side Dice - Sauce")]
    public Sprite[] _Sauce;
    /// <summary>
    /// Lock flags that run parallel to _Sauce by index. _LoadData overwrites whatever the inspector
    /// holds, and true means the entry is locked.
    /// </summary>
    public bool[] _isSaucelock;

    [Header("Side Dice - Beverage")]
    public Sprite[] Beverage;
    public bool[] _isBeveragelock;

    [Header("Side Dice - Cheese")]
    public Sprite[] _Cheese;
    public bool[] _isCheeseLock;

    [HideInInspector]
    public GameObject _ContantForSauce, _ContantForBeverage;
    public GameObject _ContantForCheese;
    [HideInInspector]
    public GameObject _PrefabImage, _PrefabImage02;
    public GameObject _PrefabImage03;
    [HideInInspector]
    public GameObject _SauceGameObject, _BeverageGameObject;
    public GameObject _CheeseGameObject, _SideDishPanel;
    [HideInInspector]
    public GameObject _Done;

    [Header("UI")]
    public Sprite[] _UI;
    public GameObject[] _ButtonUI;

    [Header("Step 02")]
    public Sprite _MilkPicture;
    public Sprite _SaltPicture;
    public Sprite _SugarPicture;
    public Sprite _PreMilkPicture;
    public Sprite _PreSaltPicture;
    public Sprite _PreSugarPicture;
    public Sprite _PreBeadPicture;
    public Sprite _PreSpicesPicture;
    public Sprite _PreFlourPicture;
    public Sprite _SpicesPicture;
    public Sprite _BreadPicture;
    public Sprite _FlourPicture;
    public Sprite _Spoon2Picture;
    public Sprite[] _MixIngredientsPicture;

    [HideInInspector]
    public GameObject _Milk;
    [HideInInspector]
    public GameObject _Salt;
    [HideInInspector]
    public GameObject _Sugar;
    [HideInInspector]
    public GameObject _PreMilk;
    [HideInInspector]
    public GameObject _PreSalt;
    [HideInInspector]
    public GameObject _PreSugar;
    [HideInInspector]
    public GameObject _PreBead;
    [HideInInspector]
    public GameObject _PreSpices;
    [HideInInspector]
    public GameObject _PreFlour;
    [HideInInspector]
    public GameObject _Spices;
    [HideInInspector]
    public GameObject _Bread;
    [HideInInspector]
    public GameObject _Flour;
    [HideInInspector]
    public GameObject _Spoon2;
    [HideInInspector]
    public GameObject _MixIngredients;
    [HideInInspector]
    public GameObject _MixedBowl;
    [HideInInspector]
    public GameObject _Ingredients_Bow;
    [HideInInspector]
    public GameObject[] _Onion_Step03;
    [HideInInspector]
    public GameObject[] _MockUpFood;

    [Header("Step 03")]
    public Sprite _MixedBowlPicture;
    public Sprite[] _FlourOnStep3;

    [Header("Step 04")]
    public Sprite _FryerPicture;
    public Sprite[] _ButtonPicture;

    [HideInInspector]
    public GameObject _Fryer, _Ingredients_Bowl_Step04;
    [HideInInspector]
    public GameObject[] _Onion_Step04;
    [HideInInspector]
    public GameObject[] _MockUpFood_Step04;
    public GameObject _Button;
    [HideInInspector]
    public GameObject _WellDish_Step04;

    [HideInInspector]
    public GameObject _MainMenu;
    public GameObject _Step01;
    [HideInInspector]
    public GameObject _StartCook , _Bin , _PrefabTopping;
    [HideInInspector]
    public GameObject _Pizza;
    [HideInInspector]
    public bool _ReadytoEat;

    /// <summary>
    /// Loop counter shared by every rebuild loop in this class.
    /// </summary>
    private int i;

    /// <summary>
    /// Tiles created by the rebuild methods. Each list lets the next rebuild destroy the tiles it
    /// built before.
    /// </summary>
    private List<GameObject> _SauceItems = new List<GameObject>();
    private List<GameObject> _DrinkItems = new List<GameObject>();
    private List<GameObject> _CheeseItems = new List<GameObject>();

    public AudioClip[] _Sound;

    void Start () {

        // Set first, because the delayed loaders spawn SideDish tiles whose Start dereferences
        // Core.main.
        main = this;

        // Every hidden scene reference below must be assigned in the inspector, or this Start
        // throws before it reaches the Invoke calls.
        _Milk.GetComponent<SpriteRenderer>().sprite = _MilkPicture;
        _Salt.GetComponent<SpriteRenderer>().sprite = _SaltPicture;
        _Sugar.GetComponent<SpriteRenderer>().sprite = _SugarPicture;
        _PreMilk.GetComponent<SpriteRenderer>().sprite = _PreMilkPicture;
        _PreSalt.GetComponent<SpriteRenderer>().sprite = _PreSaltPicture;
        _PreSugar.GetComponent<SpriteRenderer>().sprite = _PreSugarPicture;
        _PreBead.GetComponent<SpriteRenderer>().sprite = _PreBeadPicture;
        _PreSpices.GetComponent<SpriteRenderer>().sprite = _PreSpicesPicture;
        _PreFlour.GetComponent<SpriteRenderer>().sprite = _PreFlourPicture;
        _Spices.GetComponent<SpriteRenderer>().sprite = _SpicesPicture;
        _Bread.GetComponent<SpriteRenderer>().sprite = _BreadPicture;
        _Flour.GetComponent<SpriteRenderer>().sprite = _FlourPicture;
        _Spoon2.GetComponent<SpriteRenderer>().sprite = _Spoon2Picture;
        _MixedBowl.GetComponent<SpriteRenderer>().sprite = _MixedBowlPicture;
        // The button starts with the first entry of _ButtonPicture, so that array must not be
        // empty.
        _Button.GetComponent<SpriteRenderer>().sprite = _ButtonPicture[0];

        // Both loaders are scheduled with the same 0.2 second delay, so they run on a later frame
        // than this Start.
        Invoke("_LoadMenu",0.2f);
        Invoke("_LoadData", 0.2f);
    }

    void _LoadData() {

        _isSaucelock = PlayerPrefsX.GetBoolArray("_isSaucelock");
        // An empty result means nothing is saved yet. In that case a default is built where the
        // first two entries are unlocked and the rest locked. For example, 5 sauces give false,
        // false, true, true, true.
        if (_isSaucelock.Length == 0)
        {
            _isSaucelock = new bool[_Sauce.Length];
            for (i = 0; i < _isSaucelock.Length; i++)
            {
                if (i >= 2) _isSaucelock[i] = true;
                else _isSaucelock[i] = false;
            }

        }

        _isBeveragelock = PlayerPrefsX.GetBoolArray("_isBeveragelock");
        if (_isBeveragelock.Length == 0)
        {
            _isBeveragelock = new bool[Beverage.Length];
            for (i = 0; i < _isBeveragelock.Length; i++)
            {
                if (i >= 2) _isBeveragelock[i] = true;
                else _isBeveragelock[i] = false;
            }

        }

        _isCheeseLock = PlayerPrefsX.GetBoolArray("_isCheeseLock");
        if (_isCheeseLock.Length == 0)
        {
            _isCheeseLock = new bool[_Cheese.Length];
            for (i = 0; i < _isCheeseLock.Length; i++)
            {
                if (i >= 2) _isCheeseLock[i] = true;
                else _isCheeseLock[i] = false;
            }

        }

        // All three grids are rebuilt here so that the tiles pick up the flags just loaded.
        _UpdateSideDish();
        _UpdateDrink();
        _UpdateCheese();
    }

    void _LoadMenu() {
        // _UI indices do not match button indices: buttons 3, 4 and 6 take _UI 4, 5 and 7.
        _ButtonUI[9].SetActive(true);
        _ButtonUI[0].GetComponent<Image>().sprite = _UI[0];
        _ButtonUI[1].GetComponent<Image>().sprite = _UI[1];

        _ButtonUI[3].GetComponent<Image>().sprite = _UI[4];
        _ButtonUI[4].GetComponent<Image>().sprite = _UI[5];

        _ButtonUI[6].GetComponent<Image>().sprite = _UI[7];
    }

    public void _UpdateSideDish() {

        // Removes the tiles from any earlier build before the new set is instantiated.
        foreach (GameObject g in _SauceItems) Destroy(g);

        for (i = 0; i < _Sauce.Length; i++)
        {

            GameObject _ObjImage = Instantiate(_PrefabImage, Vector3.zero, Quaternion.identity);
            // Setting parent this way keeps the world scale, so localScale is reset to 1 to stop
            // the canvas scale from shrinking or growing the tile.
            _ObjImage.transform.parent = _ContantForSauce.transform;
            _ObjImage.transform.localScale = new Vector3(1, 1, 1);
            _ObjImage.GetComponent<Image>().sprite = _Sauce[i];
            _ObjImage.GetComponent<SideDish>()._id = i;
            // _isSaucelock must be at least as long as _Sauce. A shorter saved array would throw
            // here.
            _ObjImage.GetComponent<SideDish>()._isLock = _isSaucelock[i];
            _SauceItems.Add(_ObjImage);

        }

    }

    public void _UpdateDrink()
    {
        foreach (GameObject g in _DrinkItems) Destroy(g);

        // Builds one tile more than there are beverages. With 4 beverages, tiles 0 to 3 show
        // drinks and tile 4 is the no-drink tile.
        for (i = 0; i < Beverage.Length + 1; i++)
        {

            GameObject _ObjImage = Instantiate(_PrefabImage02, Vector3.zero, Quaternion.identity);
            _ObjImage.transform.parent = _ContantForBeverage.transform;
            _ObjImage.transform.localScale = new Vector3(1, 1, 1);
            // The extra tile gets no sprite and keeps its prefab lock value. SideDish.Start later
            // gives it _UI[11].
            if (i > Beverage.Length - 1) _ObjImage.GetComponent<Image>().sprite = null;
            else
            {
                _ObjImage.GetComponent<Image>().sprite = Beverage[i];
                _ObjImage.GetComponent<SideDish>()._isLock = _isBeveragelock[i];
            }
            _ObjImage.GetComponent<SideDish>()._id = i;
            _ObjImage.GetComponent<SideDish>()._Drink = true;
            _DrinkItems.Add(_ObjImage);
            
        }
    }

    public void _UpdateCheese()
    {
        foreach (GameObject g in _CheeseItems) Destroy(g);

        // Same pattern as the drinks grid: the tile at index _Cheese.Length is the no-cheese tile.
        for (i = 0; i < _Cheese.Length + 1; i++)
        {

            GameObject _ObjImage = Instantiate(_PrefabImage03, Vector3.zero, Quaternion.identity);
            _ObjImage.transform.parent = _ContantForCheese.transform;
            _ObjImage.transform.localScale = new Vector3(1, 1, 1);
            if (i > _Cheese.Length - 1) _ObjImage.GetComponent<Image>().sprite = null;
            else
            {
                _ObjImage.GetComponent<Image>().sprite = _Cheese[i];
                _ObjImage.GetComponent<SideDish>()._isLock = _isCheeseLock[i];
            }
            _ObjImage.GetComponent<SideDish>()._id = i;
            _ObjImage.GetComponent<SideDish>()._Cheese = true;
            _CheeseItems.Add(_ObjImage);

        }
    }

    /// <summary>
    /// Reloads the "Main" scene, then asks the UnityAds component on this object to show an ad.
    /// </summary>
    public void _Restart() { Application.LoadLevel("Main"); GetComponent<UnityAds>()._ShowAd(); }

    /// <summary>
    /// PlayOneShot lets clips overlap. The index must lie inside _Sound.
    /// </summary>
    public void _PlayThisSound(int i) { GetComponent<AudioSource>().PlayOneShot(_Sound[i]); }

    /// <summary>
    /// Sets the ready-to-eat flag, which this method only ever turns on.
    /// </summary>
    public void increseStep_Food() {
        _ReadytoEat = true;
    }

}

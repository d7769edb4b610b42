/*
 * Gives each picker tile its behaviour. Core's rebuild methods set _id, _isLock and a category
 * flag right after instantiation. Start then swaps the sprite on the extra "none" tile and shows
 * or hides the lock icon. The click handlers either request a rewarded ad on the Canvas with a
 * category code (0 sauce, 1 beverage, 2 cheese) and the tile id, or apply the chosen item to
 * Core.main's scene objects.
 */
using UnityEngine;

public class SideDish : MonoBehaviour {

    public int _id;
    public bool _Drink;
    [HideInInspector]
    public bool _Sauce , _Topping;
    public bool _isLock , _Cheese;

    public GameObject _isLockPic , _Canvas;
    // Use this for initialization
    void Start () {
        // The Canvas is looked up by name, and its UnityAds component serves the rewarded-ad
        // requests.
        _Canvas = GameObject.Find("Canvas");

        if (_Sauce)
        {
            
        }
        else if (_Drink)
        {
            // An id past the last beverage marks the extra tile that Core adds, so it shows
            // _UI[11] in place of a drink.
            if (_id > Core.main.Beverage.Length - 1) GetComponent<UnityEngine.UI.Image>().sprite = Core.main._UI[11];
        }
        else if(_Cheese)
        {
            if (_id > Core.main._Cheese.Length - 1) GetComponent<UnityEngine.UI.Image>().sprite = Core.main._UI[11];
        }

        // The icon follows the lock flag that Core set before this Start ran.
        if (_isLock) _isLockPic.SetActive(true);
        else _isLockPic.SetActive(false);
    }

    public void _ChangeImageSauce() {

        if (_isLock)
        {
            _Canvas.GetComponent<UnityAds>().ShowRewardedAd(0, _id);
        }
        else
        {
            Core.main._PlayThisSound(2);
            // Each unlocked click spawns another topping at the prefab's own position and rotation
            // under the pizza, so repeated clicks stack layers.
            GameObject _Obj = Instantiate(Core.main._PrefabTopping, Core.main._PrefabTopping.transform.position, Core.main._PrefabTopping.transform.rotation);
            _Obj.transform.parent = Core.main._Pizza.transform;
            _Obj.GetComponent<SpriteRenderer>().sprite = Core.main._Sauce[_id];
        }
        

    }

    public void _ChangeImageBe()
    {
        if (_isLock)
        {
            _Canvas.GetComponent<UnityAds>().ShowRewardedAd(1, _id);
        }
        else
        {
            // The no-drink tile hides the beverage object and plays no sound.
            if (_id > Core.main.Beverage.Length - 1) Core.main._BeverageGameObject.SetActive(false);
            else
            {
                // The sprite is set before the object is activated, so it appears already showing
                // the chosen drink.
                Core.main._BeverageGameObject.GetComponentInChildren<SpriteRenderer>().sprite = Core.main.Beverage[_id];
                Core.main._BeverageGameObject.SetActive(true);
                Core.main._PlayThisSound(2);
            }
        }
        

    }

    public void _ChangeImageCheese()
    {
        if (_isLock)
        {
            _Canvas.GetComponent<UnityAds>().ShowRewardedAd(2, _id);
        }
        else
        {
            // The no-cheese tile hides the cheese object, the same way as the drink case.
            if (_id > Core.main._Cheese.Length - 1) Core.main._CheeseGameObject.SetActive(false);
            else
            {
                Core.main._CheeseGameObject.GetComponentInChildren<SpriteRenderer>().sprite = Core.main._Cheese[_id];
                Core.main._CheeseGameObject.SetActive(true);
                Core.main._PlayThisSound(2);
            }
        }
        
    }
}

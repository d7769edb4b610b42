/*
 * Runs one draggable onion piece whose behaviour depends on _Step. In step 1 the piece follows the
 * pointer; while it touches the egg mix, its tint loses blue until it is ready. If it is released
 * over the parent Onion_dish's _Welldish, it docks there and raises that dish's _OnDish count. In
 * step 3 it stays still in the fryer while _TempFood fades in, then hands off to _FryObject and
 * turns the fry button green. In step 4 each click only adds to _EatCount. The trigger callbacks
 * set _OnStay and _IsOnDish, and Update reads them every frame.
 */
using UnityEngine;

public class Onion : MonoBehaviour
{
    public int _Step;//1=攪拌, 3=油炸, 4=吃
    bool _OnTouch;
    [HideInInspector]
    public bool _OnStay;

    [HideInInspector]
    public Color _Yellow;

    [HideInInspector]
    public GameObject _Mixeggs;
    [HideInInspector]
    public bool isReady;
    [HideInInspector]
    public GameObject _MixedBowl;

    public GameObject _TempFood;
    [HideInInspector]
    public Color _Alpha;
    [HideInInspector]
    public GameObject _Fryer;
    public GameObject _FryObject;

    [HideInInspector]
    public GameObject _Button;
    [HideInInspector]
    public Sprite _GreenButton;

    //吃東西計數
    public int _EatCount;

    [HideInInspector]
    public bool _IsOnDish;

    void Update()
    {
        // Dragging follows the pointer in every step except 3, where the piece stays put in
        // the fryer and only the fry logic runs.
        if (_OnTouch == true && _Step != 3)
        {
            var _clickPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // The depth is fixed at 90, so only x and y come from the pointer.
            this.gameObject.transform.position = new Vector3(_clickPos.x, _clickPos.y, 90f);
            switch (_Step)
            {

                case 1:

                    // isReady stops the drain once it is finished, so the ready sound plays only
                    // once.
                    if (_OnStay == true && isReady == false)
                    {

                        GetComponent<Animation>().enabled = true;
                        // The blue channel drops 0.5 per second of contact. Starting from b = 1,
                        // the piece is ready after about 2 seconds of dragging over the mix.
                        _Yellow.b -= 1f * Time.deltaTime * 0.5f;
                        this.gameObject.GetComponent<SpriteRenderer>().color = _Yellow;
                        Debug.Log("TEST");
                        if (_Yellow.b <= 0)
                        {
                            isReady = true;
                            GetComponent<Animation>().enabled = false;
                            Core.main._PlayThisSound(8);

                        }
                    }

                    break;

                default:

                    break;


            }

        }
        else if(_Step == 3 && _OnStay == true)//油煎散FSM
        {
            GetComponent<Animation>().enabled = true;
            GetComponent<Animation>().Play("Shake");
            // Alpha rises 0.3 per second while the piece is in the fryer. From 0 it reaches 1
            // after about 3.3 seconds.
            _Alpha.a += 1f * Time.deltaTime * 0.3f;
            _TempFood.GetComponent<SpriteRenderer>().color = _Alpha;
            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().enabled = true;
            }

            if (_Alpha.a >= 1)
            {
                isReady = true;
                GetComponent<Animation>().enabled = false;
                // Disabling this collider, _OnTouch and the fryer's collider ends all further drag
                // and trigger handling for this piece.
                GetComponent<BoxCollider2D>().enabled = false;
                _OnTouch = false;
                // After reparenting, the piece moves with _FryObject, and its own sprite is hidden
                // so that only _TempFood shows.
                this.gameObject.transform.parent = _FryObject.transform;
                FlyerButton.main._ChangetoGreen();
                _Fryer.GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<SpriteRenderer>().enabled = false;
                if (GetComponent<AudioSource>() != null)
                {
                    GetComponent<AudioSource>().enabled = false;
                }
            }


        }
    }
    void OnMouseDown()
    {
        if (_Step != 4)
        {
            _OnTouch = true;
            Core.main._PlayThisSound(2);
        }
        else
        {
            _EatCount++;
            Core.main._PlayThisSound(2);
        }

    }

    void OnMouseUp()
    {
        _OnTouch = false;
        if (_Step == 1)
        {
            // The dish check runs half a second after release. It reads _IsOnDish as the trigger
            // callbacks have left it by then.
            Invoke("_CheckOnDish", 0.5f);
        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
        switch (_Step)
        {
            case 1:
                // The _OnStay guard counts the piece once per contact. OnTriggerExit2D clears
                // _OnStay, so entering the mix again adds to the count again.
                if (other.gameObject == _Mixeggs && _OnStay == false)
                {

                    //等回傳給dish來確認是否滿個數
                    GetComponentInParent<Onion_dish>()._OnionCount++;

                    _OnStay = true;
                    Debug.Log("BBB");


                }
                if (!_IsOnDish)
                {
                    if (other.gameObject == GetComponentInParent<Onion_dish>()._Welldish)
                        _IsOnDish = true;
                }
                break;

            case 3:

                if (other.gameObject == _Fryer)
                {
                    _OnStay = true;

                }

                break;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == _Mixeggs)
        {
            _OnStay = false;

        }

        if (_Step == 1)
            if (other.gameObject == GetComponentInParent<Onion_dish>()._Welldish)
                _IsOnDish = false;

        if (other.gameObject == _MixedBowl)
        {
            _OnStay = false;
            GetComponent<AudioSource>().enabled = false;
        }

    }
    void _CheckOnDish()
    {

        // Both conditions are needed: a piece that has not finished in the egg mix is not docked,
        // even if it is on the dish.
        if (_IsOnDish && isReady )
        {
            GetComponentInParent<Onion_dish>()._OnDish++;
            // Turning off the collider stops further clicks and trigger events, so the piece
            // cannot be counted again.
            GetComponent<BoxCollider2D>().enabled = false;
            transform.parent = GetComponentInParent<Onion_dish>()._Welldish.transform;
            Core.main._PlayThisSound(7);
        }
    }

}

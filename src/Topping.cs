/*
 * A topping that can be dragged unless Core reports the meal ready to eat, and that is destroyed
 * 0.2 s after release if _OnStay is then set. _OnStay becomes true while the topping overlaps
 * Core's bin or after it leaves the object named Pizza. It becomes false while the topping is on
 * the pizza or after it leaves the bin. So a topping dragged off the pizza and dropped elsewhere
 * is removed, while one dropped back on the pizza stays.
 */
using UnityEngine;

public class Topping : MonoBehaviour
{
    bool _OnTouch;
    public bool _OnStay;
    public GameObject _PizzaThing;
    // Start is called before the first frame update
    void Start()
    {
        _PizzaThing = GameObject.Find("Pizza");
    }

    // Update is called once per frame
    void Update()
    {
        if (_OnTouch)
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            gameObject.transform.position = new Vector3(pos.x, pos.y, 90);
        }
    }

    private void OnMouseDown()
    {
        if(!Core.main._ReadytoEat)
        {
            _OnTouch = true;
            Core.main._PlayThisSound(2);
        }

    }

    private void OnMouseUp()
    {
        _OnTouch = false;
        Invoke("_CheckStay", 0.2f);
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.gameObject == Core.main._Bin)
        {
            _OnStay = true;
        }

        if(other.gameObject == _PizzaThing)
        {
            _OnStay = false;
            Debug.Log("TESTA");
        }             
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == Core.main._Bin)
        {
            _OnStay = false;
        }

        if (other.gameObject == _PizzaThing)
        {
            _OnStay = true;
            Debug.Log("TESTB");
        }
    }


    void _CheckStay()
    {
        if(_OnStay)
        {
            Destroy(gameObject);
        }
    }

}

/*
 * Lets the player drag a fried item onto the well dish and settle it there. While held, the object
 * follows the pointer. Releasing it, and the first physics step of overlap with _Welldish, each
 * schedule _CheckOnDish half a second later. That check succeeds only if the item still overlaps
 * the dish, is not being held and has not already finished. On success it parents _FryObject under
 * the dish, plays the dish and fryer animations, hides the fryer button, and half a second later
 * shows the side-dish panel and hides the restart button.
 */
using UnityEngine;

public class FlyObject : MonoBehaviour
{
    bool _OnTouch;
    bool _isDone;
    [HideInInspector] public bool _OnStay;
    [HideInInspector] public GameObject _Welldish;
    [HideInInspector] public GameObject _FryObject;
    [HideInInspector] public GameObject _Fryer;
    [HideInInspector] public GameObject _FryerButton;
    [HideInInspector] public GameObject _Sidedish;
    [HideInInspector] public GameObject _RestartButton;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(_OnTouch)
        {
            if(!_isDone)
            {
                var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                gameObject.transform.position = new Vector3(pos.x, pos.y, 90);
            }

        }
    }

    private void OnMouseDown()
    {
        _OnTouch = true;
        Debug.Log("TEST");
    }

    private void OnMouseUp()
    {
        _OnTouch = false;
        Invoke("_CheckOnDish",0.5f);
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.gameObject == _Welldish)
        {
            // _OnStay is set only on the first step of each overlap, so the delayed check is
            // scheduled once per entry rather than on every physics step.
            if(!_OnStay)
            {
                _OnStay = true;
                Invoke("_CheckOnDish", 0.5f);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == _Welldish)
        {
            if (_OnStay)
            {
                _OnStay = false;
            }                      
        }
    }

    void _CheckOnDish()
    {
        if(_OnStay)
        {
            if (!_isDone)
            {
                if(!_OnTouch)
                {
                    _FryObject.transform.parent = _Welldish.transform;
                    _Welldish.GetComponent<Animation>().Play("Welldish_Complete");
                    _Fryer.GetComponent<Animation>().Play("FryerDown");
                    _FryerButton.SetActive(false);
                    _isDone = true;
                    Invoke("_ShowPanel", 0.5f);
                }

            }
        }
    }

    public void _ShowPanel()
    {
        _Sidedish.SetActive(true);
        _RestartButton.SetActive(false);
    }


}

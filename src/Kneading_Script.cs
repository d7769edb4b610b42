/*
 * A kneading tool that follows the pointer while held. Each time it leaves the flour's trigger, it
 * adds one to Step03's _FlourCount and plays a sound, so one full pass over the flour counts once.
 */
using UnityEngine;

public class Kneading_Script : MonoBehaviour
{
    bool _OnTouch;
    public GameObject _Flour;
    // Start is called before the first frame update
    void Start()
    {
        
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

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject == _Flour)
        {
            Debug.Log("TEST");
            // Step03 must be on this object or on a parent; Step03 shows the finished dough once
            // the count passes 50.
            GetComponentInParent<Step03>()._FlourCount ++;
            Core.main._PlayThisSound(10);
        }
    }

    private void OnMouseDown()
    {
        // Pressing moves the tutorial to step 2 and marks it as held, so the hint finger stays
        // hidden.
        Tutorial_Finger.main._PlusStep(2);
        Tutorial_Finger.main._ResetPosition();
        _OnTouch = true;
        Tutorial_Finger.main._On = true;
        Core.main._PlayThisSound(2);
    }

    private void OnMouseUp()
    {
        Tutorial_Finger.main._On = false;
        _OnTouch = false;
    }
}

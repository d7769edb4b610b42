/*
 * An ingredient the player drags to the bowl, after which it glides into place and reports to
 * Spoon_Step02. Once it overlaps _Blow it stops following the pointer, and Update eases it toward
 * _Spot. On reaching _Spot it plays its animation, stops moving and sounds once. Half a second
 * later it shows _ShowObject and advances Spoon_Step02's shared _Step counter, which reveals the
 * sub-step objects at 3 and brings in the spoon at 6.
 */
using UnityEngine;

public class PreObject : MonoBehaviour
{
    [HideInInspector] public bool _OnTouch;
    [HideInInspector] public bool _isActive;
    [HideInInspector] public bool _isdone;
    [HideInInspector] public GameObject _Blow;
    [HideInInspector] public GameObject _Spot;
    [HideInInspector] public GameObject _ShowObject;
    bool _isSound;
    bool _isCount;
    // Start is called before the first frame update
    void Start()
    {
        Core.main._PlayThisSound(0);
    }

    // Update is called once per frame
    void Update()
    {
        if (!_isActive)
        {
            if (_OnTouch)
            {
                var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                gameObject.transform.position = new Vector3(pos.x, pos.y, 90);
            }
        }
        else
        {
            if(!_isdone)
            {
                // Lerp clamps its factor to 1, so with a 0.02 s frame the item jumps straight to
                // _Spot; at 60 fps it covers about 83% of the remaining gap each frame.
                transform.position = Vector3.Lerp(transform.position, _Spot.transform.position, 50 * Time.deltaTime);
            }

        }

    }

    private void OnMouseDown()
    {
        _OnTouch = true;
        Core.main._PlayThisSound(2);
        Tutorial_Finger.main._On = true;
    }

    private void OnMouseUp()
    {
        Tutorial_Finger.main._On = false;
        _OnTouch = false;
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.gameObject == _Blow)
        {
            if(!_isActive)
            {
                _isActive = true;
            }
        }

        if (other.gameObject == _Spot)
        {
            if (_isActive)
            {
                GetComponent<Animation>().Play("Pre");
                // The stay callback repeats every physics step, so this call is scheduled many
                // times; _isCount lets only the first run count.
                Invoke("_ShowObjectinBlow", 0.5f);
                if(!_isSound)
                {
                    Core.main._PlayThisSound(8);
                    _isSound = true;
                }
                _isdone = true;
            }

        }

    }


    void _ShowObjectinBlow()
    {
        if(!_isCount && _ShowObject != null)
        {
            _ShowObject.SetActive(true);
            Spoon_Step02.main._Step++;
            // Starting from 0, the third item to arrive gives 3 and reveals the sub-step objects,
            // and the sixth gives 6 and starts the spoon stage.
            if (Spoon_Step02.main._Step >= 3 && Spoon_Step02.main._Step < 6)
            {
                Spoon_Step02.main._SubStepObject[0].SetActive(true);
                Spoon_Step02.main._SubStepObject[1].SetActive(true);
                Spoon_Step02.main._SubStepObject[2].SetActive(true);
            }
            else if (Spoon_Step02.main._Step >= 6 )
            {
                Tutorial_Finger.main._PlusStep(1);
                Spoon_Step02.main.GetComponent<Animation>().Play("Spoon");
                Core.main._PlayThisSound(0);
            }
            _isCount = true;
        }

    }

}

/*
 * The mixing spoon for the second stage. While dragged it follows the pointer, and every entry
 * into and exit from _Spice adds one to _MixCount, so each stroke adds two. Update, only while
 * dragging, maps the count onto mix pictures. From 5 the loose ingredients are hidden and the
 * mixed picture appears, and the picture then changes at 12, 17 and 22. The last stage ends the
 * stirring, hands the mix to the bowl, plays the bowl animation, shows the cone at 0.35 s and
 * swaps to the next stage at 2.7 s. main exposes the _Step counter that PreObject advances.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spoon_Step02 : MonoBehaviour
{
    [HideInInspector] public bool _OnTouch;
    [HideInInspector] public int _MixCount;
    [HideInInspector] public int _Step;
    [HideInInspector] public static Spoon_Step02 main;
    [HideInInspector] public GameObject[] _SubStepObject;
    [HideInInspector] public GameObject _Spice;
    [HideInInspector] public GameObject[] _HideObject;
    [HideInInspector] public GameObject _MixObject;
    [HideInInspector] public GameObject _Blow;
    [HideInInspector] public GameObject _NextStepGameObject;
    [HideInInspector] public GameObject _ThisStepGameObject;
    bool _isSound;
    [HideInInspector] public GameObject _ConeGameObject;
    // Start is called before the first frame update
    void Start()
    {
        main = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (_OnTouch)
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            gameObject.transform.position = new Vector3(pos.x, pos.y, 90);

            // Counts 11, 16 and 21 fall in no band and leave the picture as it was. For example,
            // the third entry into the spice makes the count 5 and shows picture 0; the eleventh
            // entry makes it 21, which matches nothing, and its exit makes it 22 and reaches the
            // final stage.
            if(_MixCount >= 5 && _MixCount <= 10)
            {
                _HideObject[0].GetComponent<SpriteRenderer>().enabled = false;
                _HideObject[1].GetComponent<SpriteRenderer>().enabled = false;
                _HideObject[2].GetComponent<SpriteRenderer>().enabled = false;
                _HideObject[3].GetComponent<SpriteRenderer>().enabled = false;
                _HideObject[4].GetComponent<SpriteRenderer>().enabled = false;
                _HideObject[5].GetComponent<SpriteRenderer>().enabled = false;
                _MixObject.SetActive(true);
                _MixObject.GetComponent<SpriteRenderer>().sprite = Core.main._MixIngredientsPicture[0];
            }
            else if (_MixCount > 11 && _MixCount <= 15)
            {
                _MixObject.GetComponent<SpriteRenderer>().sprite = Core.main._MixIngredientsPicture[1];
            }
            else if(_MixCount > 16 && _MixCount <= 20)
            {
                _MixObject.GetComponent<SpriteRenderer>().sprite = Core.main._MixIngredientsPicture[2];
            }
            else if (_MixCount > 21 && _MixCount <= 25)
            {
                _MixObject.GetComponent<SpriteRenderer>().sprite = Core.main._MixIngredientsPicture[3];
                // The spoon's renderer and collider are turned off so the count can't rise past
                // this stage, and the drag ends so this stage runs only once.
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                _OnTouch = false;
                // Parenting the mix to _Blow makes it move with the bowl's animation.
                _MixObject.transform.parent = _Blow.transform;
                Tutorial_Finger.main._PlusStep(1);
                Tutorial_Finger.main._StopShow = true;
                if (!_isSound)
                {
                    Core.main._PlayThisSound(7);
                    _isSound = true;
                }
                _Blow.GetComponent<Animation>().Play("Blow_Step2-3");
                Invoke("_NextStep", 2.7f);
                Invoke("_ShowCone",0.35f);
            }




        }
    }

    private void OnMouseDown()
    {
        // Each press sets the tutorial to step 4 and marks it as held, which keeps the hint finger
        // hidden.
        Tutorial_Finger.main._PlusStep(4);
        _OnTouch = true;
        Tutorial_Finger.main._On = true;
    }

    private void OnMouseUp()
    {
        _OnTouch = false;
        Tutorial_Finger.main._On = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == _Spice)
        {
            _MixCount++;
            Core.main._PlayThisSound(10);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == _Spice)
        {
            _MixCount++;
        }
    }

    /// <summary>
    /// Runs 2.7 s after the final stage. It swaps the stage objects, lets the hint finger show
    /// again and changes the sprite of the UI button at index 1.
    /// </summary>
    void _NextStep()
    {
        _NextStepGameObject.SetActive(true);
        _ThisStepGameObject.SetActive(false);
        Tutorial_Finger.main._StopShow = false;
        Core.main._ButtonUI[1].GetComponent<Image>().sprite = Core.main._UI[2];
    }

    public void _ShowCone()
    {
        _ConeGameObject.SetActive(true);
    }
}

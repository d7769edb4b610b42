/*
 * Drives the frying button and what follows it. The first release starts frying: the sprite
 * switches, the light comes on and the tutorial hint is switched off. Update then adds frame time
 * while shaking the fryer until five seconds have built up. After that it swaps to the finished
 * sprite once and lowers the fryer a second later. A further second on, it shows the pizza
 * together with the side-dish panel, the eat-again controls, the done button and the cone. main
 * points at the most recently started instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlyerButton : MonoBehaviour
{
    bool _StartFryer;
    [HideInInspector] public GameObject _IngredientsBowl;
    public static FlyerButton main;
    [HideInInspector] public GameObject _WellDish;
    [HideInInspector] public float _FryCount;
    [HideInInspector] bool _isDoneCheck;
    [HideInInspector] public GameObject _Pizza;
    [HideInInspector] public GameObject _lightOn;
    [HideInInspector] public GameObject _Fryer;
    [HideInInspector] public GameObject _EatAgainButton;
    [HideInInspector] public GameObject _EatAgainHitBox;
    [HideInInspector] public GameObject _DoneButton;
    public GameObject _Cone;
    // Start is called before the first frame update
    void Start()
    {
        main = this;
    }

    private void OnMouseUp()
    {
        // _isDoneCheck keeps a press made after frying has finished from starting it again.
        if(!_StartFryer && !_isDoneCheck)
        {
            GetComponent<SpriteRenderer>().sprite = Core.main._ButtonPicture[1];
            _StartFryer = true;
            _lightOn.SetActive(true);
            Tutorial_Finger.main._AlreadyDone = true;
            Core.main._PlayThisSound(10);
        }

        // A press while the count is between 5 and 90 moves it to 99, so any later press finds it
        // outside this range.
        if(_FryCount >= 5 && _FryCount <= 90)
        {
            _FryCount = 99;
            
        }


    }


    public void _ChangetoGreen()
    {
        GetComponent<SpriteRenderer>().sprite = Core.main._ButtonPicture[2];
        _WellDish.SetActive(true);
    }




   
    // Update is called once per frame
    void Update()
    {
        if(_StartFryer && _FryCount < 5 )
        {
            _FryCount += Time.deltaTime;
            GetComponentInParent<Animation>().Play("Shake_Fryer");
        }

        // _isDoneCheck makes this block run on a single frame, and _FryCount stops growing once it
        // reaches 5 because the branch above needs it below 5.
        if(_FryCount >= 5 && !_isDoneCheck)
        {
            GetComponent<SpriteRenderer>().sprite = Core.main._ButtonPicture[2];
            Invoke("_isDone", 1f);
            Core.main._PlayThisSound(7);
            _lightOn.SetActive(false);
            _isDoneCheck = true;
        }
    }

    void _isDone()
    {
        GetComponentInParent<Animation>().Play("FryerDown");
        Core.main._PlayThisSound(0);
        Invoke("_ShowPizza", 1f);
    }

    public void _HidePizza()
    {
        _Pizza.GetComponent<Animation>().Play("FryerDown");
        Invoke("_ShowOven", 1f);
    }

    public void _ShowOven()
    {
        _Fryer.SetActive(true);
    }


    void _ShowPizza()
    {
        _Pizza.SetActive(true);
        _Pizza.GetComponent<Animation>().Play("FryerStart");
        Invoke("_CallSound",0.5f);
        Core.main._SideDishPanel.SetActive(true);
        Core.main._ButtonUI[11].SetActive(false);
        _EatAgainButton.SetActive(true);
        _EatAgainHitBox.SetActive(true);
        _DoneButton.SetActive(true);
        _Cone.SetActive(true);
        _Pizza.GetComponent<SpriteRenderer>().sprite = Core.main._FlourOnStep3[3];
    }

    void _CallSound()
    {
        Core.main._PlayThisSound(11);
    }
}

/*
 * Tracks kneading progress for the third stage. Update turns _FlourCount, which the kneading tool
 * raises, into the dough's look: up to 25 the first sprite, 26 to 50 the second with a one-time
 * sound, and 51 to 75 the finished sprite. At that last stage it also hides the tool, sets the
 * tutorial to step 3 and moves the count to 99, so that branch runs only once. A timed chain then
 * follows: isDone at 0.3 s grows the dough and shows the cone, _ShowCone 2 s later plays the end
 * animation, and _isDone 1 s after that swaps to the next step and shows the side dish.
 */
using UnityEngine;

public class Step03 : MonoBehaviour
{
    [HideInInspector] public int _FoodCount;
    [HideInInspector] bool _isRunComplete;
    [HideInInspector] public GameObject[] _Food;
    [HideInInspector] public GameObject _Ingredients_Bowl;
    public static Step03 main;
    [HideInInspector] public GameObject _ThisStep;
    public GameObject _NextStep;
    public int _FlourCount;
    public GameObject _Kneading;
    public GameObject _Flour;
    public GameObject _Cone;
    int _OnSound;
    public GameObject _SideDish;
    public GameObject _HomeButton;

    // Start is called before the first frame update
    void Start()
    {
        main = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (_FlourCount <= 25)
        {
            Debug.Log("Change to Sprite 01");
            _Flour.GetComponent<SpriteRenderer>().sprite = Core.main._FlourOnStep3[0];
        }
        else if (_FlourCount > 25 && _FlourCount <= 50)
        {
            Debug.Log("Change to Sprite 02");
            _Flour.GetComponent<SpriteRenderer>().sprite = Core.main._FlourOnStep3[1];
            if (_OnSound == 0)
            {
                Core.main._PlayThisSound(7);
                _OnSound = 1;
            }
        }
        else if (_FlourCount > 50 && _FlourCount <= 75)
        {
            Debug.Log("Change to Sprite 03");
            _Flour.GetComponent<SpriteRenderer>().sprite = Core.main._FlourOnStep3[2];
            Core.main._PlayThisSound(7);
            _Kneading.SetActive(false);
            Invoke("isDone", 0.3f);
            Tutorial_Finger.main._PlusStep(3);
            Tutorial_Finger.main._StopShow = true;
            // 99 matches none of the bands, so the finished sprite stays and nothing is scheduled
            // again.
            _FlourCount = 99;
        }
    }

    public void isDone()
    {
        _Flour.GetComponent<Animation>().Play("Bigger_Flour");
        _Cone.SetActive(true);
        Invoke("_ShowCone",2f);
    }

     public void _ShowCone()
    {
        _Flour.GetComponent<Animation>().Play("Ingredients_Bowl_End");
        Core.main._PlayThisSound(0);
        Invoke("_isDone", 1f);
    }

    void _isDone()
    {
            _ThisStep.SetActive(false);

            _NextStep.SetActive(true);

            Tutorial_Finger.main._On = false;
            _SideDish.SetActive(true);
            
            _HomeButton.SetActive(false);
           


    }
}

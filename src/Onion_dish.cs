/*
 * Tracks the onion pieces that report to it through _OnionCount and _OnDish. The first piece to
 * reach the egg mix reveals _Welldish. When four pieces are docked, it plays the completion
 * animation and hides the empty dish, the bowl and the eggs. It shows the cone after 0.5 seconds
 * and swaps step 1 for step 2 after 3 seconds.
 */
using UnityEngine;

public class Onion_dish : MonoBehaviour
{
    [HideInInspector]
    public int _OnionCount;
    bool _isShow;
    [HideInInspector]
    public int _OnDish;
    [HideInInspector]
    public GameObject _Welldish;
    bool _isDone;
    [HideInInspector]
    public GameObject _EmpltyDish;
    [HideInInspector]
    public GameObject _Blow;
    [HideInInspector]
    public GameObject _MxEggs;

    public GameObject _Step1;
    public GameObject _Step2;
    public GameObject _Cone_GameObject;

    

    // Update is called once per frame
    void Update()
    {
        if (_OnionCount >= 1 && !_isShow)
        {
            _Welldish.SetActive(true);
            _isShow = true;
        }

        // The _isDone flag makes sure the Invoke calls are scheduled only once, even though
        // _OnDish stays at 4 or more on later frames.
        if (_OnDish >= 4 && !_isDone)
        {
            
            Invoke("_ShowStep2",3f);
            Invoke("_ShowCone",0.5f);
            _Welldish.GetComponent<Animation>().Play("Welldish_Complete");
            _EmpltyDish.SetActive(false);
            _Blow.SetActive(false);
            _MxEggs.SetActive(false);
            _isDone = true;
        }
    }
    void _ShowCone()
    {
        _Cone_GameObject.SetActive(true);
    }
    void _ShowStep2()
    {
        _Step2.SetActive(true);
        _Step1.SetActive(false);
    }
}

/*
 * Drains a beverage sprite while it is held. Each physics step with the pointer down lowers it,
 * shrinks its height and adds one to _Count, and at 311 steps the sprite is hidden. _Reset
 * restores the position and scale captured in Start, shows the sprite again and zeroes the count.
 */
using UnityEngine;

public class Drink_Beverage : MonoBehaviour
{
    [HideInInspector] public GameObject _TempBeverage;
    [HideInInspector] bool _OnTouch;
    [HideInInspector] public float _Count;
    [HideInInspector] public Vector3 _OriginalPostion;
    [HideInInspector] public Vector3 _OriginalScale;
    // Start is called before the first frame update
    void Start()
    {
        _OriginalPostion = _TempBeverage.transform.position;
        _OriginalScale = _TempBeverage.transform.localScale;
    }

    void FixedUpdate()
    {
        if (_OnTouch)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step; at 0.02 s each step moves the
            // sprite down 0.0042 units and cuts its y scale by 0.003, so 311 steps take about 0.93
            // off the scale.
            _TempBeverage.transform.position -= new Vector3(0, 0.14f * Time.deltaTime * 1.5f, 0);
            _TempBeverage.transform.localScale -= new Vector3(0, 0.1f * Time.deltaTime * 1.5f, 0);
            _Count++;
        }
        // The test is for exactly 311; the count keeps rising if the drink is held longer, and the
        // sprite stays hidden until _Reset.
        if(_Count == 311)
        {
            _TempBeverage.GetComponent<SpriteRenderer>().enabled = false;
        }

    }

    private void OnMouseDown()
    {
        _OnTouch = true;
    }

    private void OnMouseUp()
    {
        _OnTouch = false;
    }

    public void _Reset()
    {
        _TempBeverage.transform.position = _OriginalPostion;
        _TempBeverage.transform.localScale = _OriginalScale;
        _TempBeverage.GetComponent<SpriteRenderer>().enabled = true;
        _Count = 0;
    }
}

/*
 * Brings in the mixing spoon once both eggs are shown, and counts stirring strokes. Update
 * schedules _ShowSpoon 0.3 s after _Eggs[0] and _Eggs[1] are both active, and sets _Step to 1 so
 * it is scheduled only once. Entering and leaving _Eggs[0] each add one to _MixCount, so a full
 * stroke through the egg adds two. The spoon's own AudioSource is enabled on entering the egg and
 * disabled on leaving it or on release.
 */
using UnityEngine;

public class Spoon : MonoBehaviour
{
    private bool _OnTouch;
    [HideInInspector] public GameObject[] _Eggs;
    [HideInInspector] public GameObject _MixEggs;
    [HideInInspector] public int _MixCount;
    [HideInInspector] public int _Step;   
    [HideInInspector] public static Spoon main;
    [HideInInspector] public GameObject _Dish;
    // Start is called before the first frame update
    void Start()
    {
        
        main = this;
    }

    // Update is called once per frame
    void Update()
    {

        if (_Eggs[1].activeSelf && _Eggs[0].activeSelf && _Step == 0)
        {
            Invoke("_ShowSpoon",0.3f);
            _Step = 1;
        }        


    }

    void _ShowSpoon()
    {
        GetComponent<Animation>().Play("Spoon");
        Core.main.GetComponent<AudioSource>().PlayOneShot(Core.main._Sound[0]);
    }

    private void OnMouseDown()
    {
        _OnTouch = true;
    }

    private void OnMouseUp()
    {
        _OnTouch = false;
        GetComponent<AudioSource>().enabled = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject == _Eggs[0])
        {
            _MixCount++;
            GetComponent<AudioSource>().enabled = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == _Eggs[0])
        {
            _MixCount++;
            GetComponent<AudioSource>().enabled = false;
        }
    }

}

/*
 * A draggable bowl that follows the pointer while held. While it overlaps _Fryer, it plays its
 * pour animation and enables the colliders of the first four _Food objects.
 */
using UnityEngine;

public class Ingredients_Bowl : MonoBehaviour
{
    bool _OnTouch;
    [HideInInspector] public GameObject[] _Food;
    [HideInInspector] public GameObject _FryObject;
    [HideInInspector] public GameObject _Fryer;
    // Start is called before the first frame update
    void Start()
    {
        // Sound 0 plays when the bowl first becomes active.
        Core.main._PlayThisSound(0);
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
        _OnTouch = true;
        Core.main._PlayThisSound(2);
    }

    private void OnMouseUp()
    {
        _OnTouch = false;
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // This runs on every physics step of the overlap, repeating the Play call and the collider
        // enabling; _Food must hold at least four entries.
        if (other.gameObject == _Fryer)
        {
            
            this.GetComponent<Animation>().Play("Bright_to_Fryer");
            _Food[0].GetComponent<BoxCollider2D>().enabled = true;
            _Food[1].GetComponent<BoxCollider2D>().enabled = true;
            _Food[2].GetComponent<BoxCollider2D>().enabled = true;
            _Food[3].GetComponent<BoxCollider2D>().enabled = true;
        }
        
    }


}

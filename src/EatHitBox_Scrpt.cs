/*
 * Each click on this hit box plays sound 3 and spawns a copy of _EatImage at the pointer. Every
 * copy is kept in _StoreEatImage until _Restart destroys them all and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class EatHitBox_Scrpt : MonoBehaviour
{
    public GameObject _EatImage;
    public List<GameObject> _StoreEatImage = new List<GameObject>();

    private void OnMouseDown()
    {
        Core.main._PlayThisSound(3);
        GameObject obj = Instantiate(_EatImage, Camera.main.ScreenToWorldPoint(Input.mousePosition), _EatImage.transform.rotation);
        // Input.mousePosition has z 0, so the converted point lies at the camera's own depth; z is
        // therefore forced to -5.
        obj.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, -5);
        _StoreEatImage.Add(obj);
    }

    public void _Restart()
    {
        foreach(GameObject obj in _StoreEatImage)
        {
            Destroy(obj);
        }
        _StoreEatImage.Clear();
    }
}

/*
 * Holding this object sets Tutorial_Finger's _On, which keeps the hint finger hidden until
 * release.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckOnTouch : MonoBehaviour
{
    private void OnMouseDown()
    {
        Tutorial_Finger.main._On = true;
       
    }

    private void OnMouseUp()
    {
        
        Tutorial_Finger.main._On = false;
    }
}

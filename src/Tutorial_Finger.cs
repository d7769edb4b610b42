/*
 * Shows the hint finger and picks its animation. FixedUpdate keeps the finger's Image hidden while
 * _AlreadyDone or _StopShow is set. Otherwise it shows the finger only after the pointer has been
 * free for a second: _i returns to 0 while _On is set and gains the fixed step otherwise. Update
 * plays the clip for the current _Step each frame, from Step01 for 0 up to Step11 for 10, and
 * plays nothing for other values. Other scripts set _Step through _PlusStep, which assigns rather
 * than adds, and toggle _On, _StopShow and _AlreadyDone through the static main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial_Finger : MonoBehaviour
{
    public static Tutorial_Finger main;
    public int _Step;
    public bool _On;
    public float _i;
    public bool _AlreadyDone;
    public bool _StopShow;
    // Start is called before the first frame update
    void Start()
    {
        main = this;
        // The finger starts switched off until _StartProcress clears both flags.
        main._AlreadyDone = true;
    }

    public void _StartProcress()
    {
        _AlreadyDone = false;
        _StopShow = false;
    }

   void FixedUpdate()
    {
        if(!_AlreadyDone)
        {
            if (!_StopShow)
            {
                if (_On)
                {
                    _i = 0;
                }
                else
                {
                    _i += Time.deltaTime;
                }

                // For example, after the pointer is released, _i climbs by the fixed step, so with
                // 0.02 s steps the finger appears after about 50 steps.
                if (_i >= 1)
                {
                    GetComponent<UnityEngine.UI.Image>().enabled = true;
                }
                else
                {
                    GetComponent<UnityEngine.UI.Image>().enabled = false;
                }
            }
            else
            {
                GetComponent<UnityEngine.UI.Image>().enabled = false;
            }

        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {       
      
        switch(_Step)
        {

            case 0:
                GetComponent<Animation>().Play("Step01");
                break;

            case 1:
                GetComponent<Animation>().Play("Step02");
                break;
            case 2:
                GetComponent<Animation>().Play("Step03");
                break;
            case 3:
                GetComponent<Animation>().Play("Step04");
                break;
            case 4:
                GetComponent<Animation>().Play("Step05");
                break;
            case 5:
                GetComponent<Animation>().Play("Step06");
                break;
            case 6:
                GetComponent<Animation>().Play("Step07");
                break;
            case 7:
                GetComponent<Animation>().Play("Step08");
                break;
            case 8:
                GetComponent<Animation>().Play("Step09");
                break;

            case 9:
                GetComponent<Animation>().Play("Step10");
                break;

            case 10:
                GetComponent<Animation>().Play("Step11");
                break;


        }
    }

    public void _PlusStep(int i)
    {
        _Step = i;
    }
    public IEnumerator _PlusStepIEum(float time, int i)
    {
        _Step = i;
        yield return new WaitForSeconds(time);
    }

    public void _HideImage()
    {
        Debug.Log("Hide");
        GetComponent<UnityEngine.UI.Image>().enabled = false;
    }

    public void _ResetPosition()
    {
        transform.localRotation = Quaternion.identity;
    }
}

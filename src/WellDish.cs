using UnityEngine;

/// <summary>
/// Empty component; other scripts refer to the dish object, not to this class.
/// </summary>
public class WellDish : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

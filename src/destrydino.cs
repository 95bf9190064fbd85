using UnityEngine;
using UnityEngine.UI;

public class destrydino : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

        // Each frame schedules another destroy, but the earliest one wins, so the object is
        // removed 15 s after its first frame.
        Destroy(gameObject, 15);

    }

}

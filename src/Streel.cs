using UnityEngine;

public class Streel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

}

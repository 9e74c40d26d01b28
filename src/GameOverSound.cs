using UnityEngine;

public class GameOverSound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

}

using UnityEngine;

public class LightSetMySelf : MonoBehaviour
{
    // Start is called before the first frame update

    void Start()
    {          gameObject.SetActive(PlayerPrefs.GetInt("Directional light") == (int)GameFrame.SaveState.open);

        
    }

 
}

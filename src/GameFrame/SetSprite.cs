/*
 * At Start, sets the sibling Image's sprite to the one loaded from Resources at spritePath; a null
 * or empty path leaves the Image unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFrame
{
    public class SetSprite : MonoBehaviour
    {
        public string spritePath;
        // Use this for initialization
        void Start()
        {
            if (spritePath != null && spritePath != string.Empty)
            {
                Debug.Log("ss");
                Debug.Log(Resources.Load<Sprite>(spritePath)==null);
                GetComponent<Image>().sprite = Resources.Load<Sprite>(spritePath);
            }
        }
    }
}

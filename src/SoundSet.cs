/*
 * Each SetSound call flips sound on or off. It swaps this Image's sprite and sets SoundsManager's
 * gameSound and the volume of every AudioSource on that object to 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSet : MonoBehaviour {
    /// <summary>
    /// Static, so every SoundSet shares one on/off state across scenes, starting as on, while a
    /// button's sprite changes only when that button is clicked.
    /// </summary>
    static bool hasSound = true;
    public Sprite noSoundSprite, hasSoundSprite;

    public void SetSound()
    {
        if (hasSound)
        {
            hasSound = false;
            GetComponent<Image>().sprite = noSoundSprite;
            SoundsManager.instance.gameSound=0f;
            foreach (AudioSource audio in SoundsManager.instance.GetComponents<AudioSource>())
            {
                audio.volume = 0f;
            }
        }
        else
        {
            hasSound = true;
            GetComponent<Image>().sprite = hasSoundSprite;
            SoundsManager.instance.gameSound = 1f;
            foreach (AudioSource audio in SoundsManager.instance.GetComponents<AudioSource>())
            {
                audio.volume = 1f;
            }
        }
        
    }
	
}

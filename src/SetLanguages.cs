/*
 * While enabled, the menu shows localized button texts, hides the UIManager object and plays gameo
 * unless the current clip's name already contains game; disabling it always restarts the music
 * with bgM.
 */
using UnityEngine;
using UnityEngine.UI;


public class SetLanguages : MonoBehaviour
{
    public AudioClip gameo;
    public AudioClip bgM;
    public Text back;
    public Text clear;
    void OnEnable()
    {
        back.text= GameFrame.Language.BackToMenu();
        clear.text= GameFrame.Language.ClearData();

        GameFrame.UIManager.instance.gameObject.SetActive(false);
        // The name check is case-sensitive and keeps a matching clip playing without a restart; it
        // needs a clip to be assigned.
        if (! SoundsManager.instance.audiosource.clip.name.Contains("game"))
        {
            SoundsManager.instance.audiosource.Stop();
            SoundsManager.instance.audiosource.clip = gameo;
            SoundsManager.instance.audiosource.Play();
        }

    }
    void OnDisable()
    {
        SoundsManager.instance.audiosource.Stop();
        SoundsManager.instance.audiosource.clip = bgM;
        SoundsManager.instance.audiosource.Play();



    }


}

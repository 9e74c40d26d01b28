/*
 * Shows at most one of up to three language variants based on the device's system language. All
 * assigned objects are first hidden. Chinese, simplified or traditional, then shows chinese,
 * Japanese shows japanese, and any other language falls back to english. An unassigned variant is
 * skipped, leaving nothing shown for that language.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowByLanguage : MonoBehaviour {
    public GameObject chinese, english, japanese;

    // Use this for initialization
    void Start () {
        if(chinese != null)
        {
            chinese.SetActive(false);
        }

        if(english != null)
        {
            english.SetActive(false);
        }

        if (japanese != null)
        {
            japanese.SetActive(false);
        }

        SystemLanguage sl = Application.systemLanguage;

        if (sl == SystemLanguage.Chinese || sl == SystemLanguage.ChineseSimplified || sl == SystemLanguage.ChineseTraditional)
        {
            if (chinese != null)
            {
                chinese.SetActive(true);
            }
        }
        else if (sl == SystemLanguage.Japanese)
        {
            if (japanese != null)
            {
                japanese.SetActive(true);
            }
        }
        else
        {
            if (english != null)
            {
                english.SetActive(true);
            }
        }
	}
}

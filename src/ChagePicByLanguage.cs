/*
 * Picks the Chinese sprite for any Chinese system language and the English one otherwise. The
 * sprite goes to an Image if one is present, else to a SpriteRenderer; with neither component,
 * nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChagePicByLanguage : MonoBehaviour
{
    public Sprite chineseSpirte;
    public Sprite englishSprite;

	// Use this for initialization
	void Start () {
        Image nowImage = GetComponent<Image>();
        SpriteRenderer nowSprite = GetComponent<SpriteRenderer>();

        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            if (nowImage != null) nowImage.sprite = chineseSpirte;
            else if (nowSprite != null) nowSprite.sprite = chineseSpirte;
            return;
        }
        else
        {
            if (nowImage != null) nowImage.sprite = englishSprite;
            else if (nowSprite != null) nowSprite.sprite = englishSprite;
        }
    }
}

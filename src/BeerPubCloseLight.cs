/*
 * Switches the content root's Directional light off while this object is enabled and, on disable,
 * back on unless its saved PlayerPrefs state is hide.
 */
using UnityEngine;
using GameFrame;

public class BeerPubCloseLight : MonoBehaviour
{

    private void OnEnable()
    {
        GameController.gameController.contentRoot.Find("Directional light").gameObject.SetActive(false);
    }
    private void OnDisable()
    {
        GameController.gameController.contentRoot.Find("Directional light").gameObject.SetActive(PlayerPrefs.GetInt("Directional light") != (int)SaveState.hide);
    }
}

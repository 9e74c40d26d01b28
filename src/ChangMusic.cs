/*
 * Pauses the shared music whenever this object is disabled or destroyed.
 */
using UnityEngine;

public class ChangMusic : MonoBehaviour
{
    private void OnDisable()
    {
        SoundsManager.instance.PauseMusic();
    }
    private void OnDestroy()
    {
        SoundsManager.instance.PauseMusic();
    }

}

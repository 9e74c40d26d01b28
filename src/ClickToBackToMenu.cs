/*
 * Releasing the object loads the scene with build index 0, replacing the current scene; BackMenu
 * can also be called directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClickToBackToMenu : MonoBehaviour, GameFrame.IClickable
{
    public void PressDown(Vector3 inputPosition)
    {


    }

    public void Pressing(Vector3 inputPosition)
    {


    }

    public void PressUp(Vector3 inputPosition)
    {
        BackMenu();
    }
    public void BackMenu()
    {
        SceneManager.LoadScene(0);
    }


}

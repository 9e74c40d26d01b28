/*
 * Enabling the object replaces the playing music with ac from its start; LoadFinal1943 clears all
 * loaded main views and loads and activates A01943 from A4.
 */
using UnityEngine;

public class FinalLoad1943 : MonoBehaviour
{
    public AudioClip ac;
    private void OnEnable()
    {
        SoundsManager.instance.audiosource.Stop();
        SoundsManager.instance.audiosource.clip = ac;
        SoundsManager.instance.audiosource.Play();
    }
    public void LoadFinal1943()
    {
        GameFrame.GameController.CleanMains();
        GameFrame.GameController.LoadMain("A4", "A01943").SetActive(true);
    }
    public static void AAdd<T>(Transform t) where T : GameFrame.AbstractPuzzleSolved
    {

        (new GameFrame.AbstractPuzzleSolved() as T).PuzzleSolve();
    }
}

/*
 * On release the clicked sprite turns transparent and the previously clicked one, kept in the
 * static showingTar, turns white again, so at most one is hidden at a time.
 */
using UnityEngine;

public class ClickShowAgainNot : MonoBehaviour, GameFrame.IClickable
{
    public static GameObject showingTar;
    public void PressDown(Vector3 inputPosition)
    {
        
        
    }

    public void Pressing(Vector3 inputPosition)
    {
        

    }

    public void PressUp(Vector3 inputPosition)
    {
        if (showingTar != null)
        {
            showingTar.GetComponent<SpriteRenderer>().color = Color.white;
        }
        showingTar = gameObject;
        GetComponent<SpriteRenderer>().color = Color.clear;
    }
}

/*
 * Each release toggles s on or off.
 */
using UnityEngine;

public class ShowOrHide : MonoBehaviour, GameFrame.IClickable
{
    public GameObject s;
    public void PressDown(Vector3 inputPosition)
    {


    }

    public void Pressing(Vector3 inputPosition)
    {


    }

    public void PressUp(Vector3 inputPosition)
    {
        // activeInHierarchy is false under an inactive parent, so then every click only sets s
        // active.
        if (s.activeInHierarchy)
        {
            s.SetActive(false);
        }
        else
        {
            s.SetActive(true);
            
        }
    }
}

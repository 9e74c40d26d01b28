/*
 * Implements the GameFrame IClickable press-down, pressing and press-up callbacks; each receives
 * the input position and does nothing.
 */
using UnityEngine;
using GameFrame;

public class A1TheatreBackKey : MonoBehaviour, IClickable {
    public void PressDown(Vector3 inputPosition)
    {
      
    }

    public void Pressing(Vector3 inputPosition)
    {
       
    }

    public void PressUp(Vector3 inputPosition)
    {
       
    }

   
}

/*
 * Releasing this object loads A2UnderGround1 of A2 through ClickToLoadScene.
 */
using UnityEngine;

public class YouDie : MonoBehaviour, GameFrame.IClickable
{
    public void PressDown(Vector3 inputPosition)
    {


    }

    public void Pressing(Vector3 inputPosition)
    {


    }

    public void PressUp(Vector3 inputPosition)
    {
        GameContent.ClickToLoadScene.LoadMain("A2", "A2UnderGround1");

    }


}

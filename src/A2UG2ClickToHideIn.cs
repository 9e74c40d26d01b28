/*
 * Releasing a hiding spot during an active hunt records whether it is the iron door, ends the hunt
 * and loads the HidingInDrawer scene of A2; outside a hunt the click does nothing.
 */
using UnityEngine;

public class A2UG2ClickToHideIn : MonoBehaviour, GameFrame.IClickable
{
    
    public bool isIronDoor=false;
    public void PressDown(Vector3 inputPosition)
    {


    }

    public void Pressing(Vector3 inputPosition)
    {


    }

    public void PressUp(Vector3 inputPosition)
    {
        HideIn();
    }

    void HideIn()
    {
        if (HunterComming.tfHuntting)
        {
            HunterComming.ironDoor = isIronDoor;
            HunterComming.NotHuntting();
            GameContent.ClickToLoadScene.LoadMain("A2", "HidingInDrawer");
        }
    }
}

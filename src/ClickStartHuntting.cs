/*
 * Clicking starts the hunter's hunt, either a normal one or an under one that also reveals the
 * shows objects, and plays the Horror clip.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClickStartHuntting : MonoBehaviour, GameFrame.IClickable
{
    public bool isUnder = false;
    public void PressDown(Vector3 inputPosition)
    {
    }

    public void Pressing(Vector3 inputPosition)
    {
    }
    public List<GameObject> shows;
    public void PressUp(Vector3 inputPosition)
    {
        StartHuntting1();
    }

    void StartHuntting1()
    {
        if (HunterComming.tfHuntting)
            return;
        // A normal hunt is skipped once the step CatchTF1 is recorded, yet the Horror clip below
        // still plays.
        if (!isUnder)
        {
            if (!GameFrame.Steps.CheckStep("CatchTF1"))
            {
                HunterComming.StartHunt();
            }
        }
        else
        {
            // Set before StartHunt, which reads it to start the slider at 8 instead of 0.
            HunterComming.isUnder = isUnder;
            HunterComming.StartHunt();
            foreach (GameObject g in shows)
                g.SetActive(true);
        }
        SoundsManager.PlayAClicp(Resources.Load<AudioClip>("Horror"), 0.8f);
    }
}

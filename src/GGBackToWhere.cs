/*
 * A click returns the player to A3Down3 if the last hunt was an under one, otherwise to
 * A2UnderGround1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GGBackToWhere : MonoBehaviour, GameFrame.IClickable
{
    bool after = false;
    public void PressDown(Vector3 inputPosition)
    {


    }

    public void Pressing(Vector3 inputPosition)
    {


    }

    public void PressUp(Vector3 inputPosition)
    {
        // Clicks are ignored until the coroutine started in OnEnable has waited one second.
        if (!after)
            return;
        if (HunterComming.isUnder)
        {
            GameContent.ClickToLoadScene.LoadMain("A3", "A3Down3");
        }
        else
        {
            GameContent.ClickToLoadScene.LoadMain("A2", "A2UnderGround1");
        }
    }
    private void OnEnable()
    {
        StartCoroutine(T());
    }
    IEnumerator T()
    {
        yield return new WaitForSeconds(1.0f);
        after = true;
    }
}

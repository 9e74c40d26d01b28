/*
 * Two button handlers write SaveState values under named PlayerPrefs keys and then load a scene
 * through GameContent. CatchTF records the CatchTF1 step and its three extra states only when the
 * PutTrap1 step exists, but it always opens two keys and loads A2UnderGround2 in A2. BackToDown
 * hides two A3Down keys, opens two others and loads A3Down3 in A3.
 */
using UnityEngine;
using GameFrame;

public class A2TFShowOrNot : MonoBehaviour {
	
    public void CatchTF()
    {
        if (Steps.CheckStep("PutTrap1"))
        {
            PlayerPrefs.SetInt("A2TuFJiaZhu1", (int)SaveState.open);
            PlayerPrefs.SetInt("A2UD3ClickToStartH", (int)SaveState.hide);
            PlayerPrefs.SetInt("A2UnderGroundTrap", (int)SaveState.hide);
            Steps.AddStep("CatchTF1");
        }

        PlayerPrefs.SetInt("jio2", (int)SaveState.open);
        PlayerPrefs.SetInt("A2UnderGroundPut", (int)SaveState.open);
        GameContent.ClickToLoadScene.LoadMain("A2", "A2UnderGround2");
    }

    public void BackToDown()
    {
        PlayerPrefs.SetInt("A3DownClickToShowTF", (int)SaveState.hide);
        PlayerPrefs.SetInt("A3DownTuFuShowing", (int)SaveState.hide);
        PlayerPrefs.SetInt("A3DownWallFallDown", (int)SaveState.open);
        PlayerPrefs.SetInt("A3DownGoToTestRoom2", (int)SaveState.open);
        GameContent.ClickToLoadScene.LoadMain("A3", "A3Down3");
    }
}

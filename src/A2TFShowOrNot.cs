using UnityEngine;
using GameFrame;

public class A2TFShowOrNot : MonoBehaviour {
	
    public void CatchTF()
    {
        if (Steps.CheckStep("PutTrap1"))
        {
            PlayerPrefs.SetInt("A2TuFJiaZhu1", 6);
            PlayerPrefs.SetInt("A2UD3ClickToStartH", -6);
            PlayerPrefs.SetInt("A2UnderGroundTrap", -6);
            Steps.AddStep("CatchTF1");
        }

        PlayerPrefs.SetInt("jio2", 6);
        PlayerPrefs.SetInt("A2UnderGroundPut", 6);
        GameContent.ClickToLoadScene.LoadMain("A2", "A2UnderGround2");
    }

    public void BackToDown()
    {
        PlayerPrefs.SetInt("A3DownClickToShowTF", -6);
        PlayerPrefs.SetInt("A3DownTuFuShowing", -6);
        PlayerPrefs.SetInt("A3DownWallFallDown", 6);
        PlayerPrefs.SetInt("A3DownGoToTestRoom2", 6);
        GameContent.ClickToLoadScene.LoadMain("A3", "A3Down3");
    }
}

/*
 * Sits on each puzzle piece and holds its current order string and the MoveToOpen that owns it.
 * Only releasing a press forwards the piece to that owner, followed by the key sound.
 */
using GameFrame;
using UnityEngine;

public class ClickToMove : MonoBehaviour, IClickable
{
    public static void AddClickToMove(GameObject go, MoveToOpen parent, string order)
    {
        go.AddComponent<ClickToMove>().Sets(parent, order);
    }

    private MoveToOpen parent;
    public string order;

    public void Sets(MoveToOpen parent,string order)
    {
        this.parent = parent;
        this.order = order;
    }

    public void PressDown(Vector3 inputPosition)
    {
        
    }

    public void Pressing(Vector3 inputPosition)
    {

    }

    public void PressUp(Vector3 inputPosition)
    {
        parent.ClickATarget(this.transform);
        //播放音效
        SoundsManager.PlaySound_Key();
    }
}

/*
 * Runs a swap puzzle. Each listed piece gets a ClickToMove whose order starts as its list index.
 * Picking two pieces tweens them into each other's places and exchanges their order strings. After
 * every swap the orders are joined in list order and compared with correctOrder. A match, once the
 * required steps are met, disables the pieces, records a step and reports the puzzle solved. The
 * _on flag blocks clicks while a swap animates and after solving.
 */
using System.Collections.Generic;
using DG.Tweening;
using GameFrame;
using UnityEngine;


public class MoveToOpen : AbstractPuzzleSolved
{
    public string correctOrder;
    public float maxDistance = 1000f;
    public Color normalColor = Color.white;
    public Color choosingColor = Color.red;
    [HideInInspector]
    public string nowOrder;
    public List<GameObject> moveTars;
    public bool finishColliderContinue = false;

    private Transform choosingTar = null;
    private bool _on = true;

    void Start()
    {
        for (int i = 0; i < moveTars.Count; i++)
        {
            ClickToMove.AddClickToMove(moveTars[i], this, i.ToString());
        }
    }

    /// <summary>
    /// 点击一个移动对象
    /// </summary>
    /// <param name="tr"></param>
    public void ClickATarget(Transform tr)
    {
        if (!_on) return;

        if (choosingTar == null)
        {
            choosingTar = tr;
            tr.GetComponent<SpriteRenderer>().color = choosingColor;
            tr.GetComponent<Collider2D>().enabled = false;
        }
        else if (choosingTar == tr)
        {
            choosingTar = null;
            tr.GetComponent<SpriteRenderer>().color = normalColor;
            tr.GetComponent<Collider2D>().enabled = true;
        }
        else
        {
            // Pieces farther apart than maxDistance are not swapped: both colliders are turned
            // back on and choosingTar keeps its value.
            if (Vector3.Distance(tr.position, choosingTar.position) > maxDistance)
            {
                Debug.Log(Vector3.Distance(tr.position, choosingTar.position) + " > maxDistance");
                tr.GetComponent<Collider2D>().enabled = true;
                choosingTar.GetComponent<Collider2D>().enabled = true;
                return;
            }

            _on = false;
            tr.GetComponent<Collider2D>().enabled = false;
            choosingTar.GetComponent<Collider2D>().enabled = false;

            // Positions and rotations are copied before the tweens start so each piece takes the
            // other's original pose; rotations are exchanged only when tr's move ends.
            Vector3 rawTarPos = tr.position;
            Vector3 rawTarPos2 = choosingTar.position;
            Quaternion rawRo = tr.rotation;
            Quaternion ro2 = choosingTar.rotation;
            tr.GetComponent<SpriteRenderer>().color = choosingColor;
            // DOTween kills a tween when it completes, so this OnKill runs at the end of the 0.2
            // second move and restores colliders, colours and input.
            tr.DOMove(rawTarPos2, 0.2f).OnKill(() =>
            {
                tr.rotation = ro2;
                choosingTar.rotation = rawRo;
                tr.GetComponent<Collider2D>().enabled = true;
                choosingTar.GetComponent<Collider2D>().enabled = true;
                _on = true;
                choosingTar.GetComponent<SpriteRenderer>().color = normalColor;
                tr.GetComponent<SpriteRenderer>().color = normalColor;
                choosingTar = null;


                // ChangeOrder and UpdateOrders below already updated nowOrder synchronously when
                // the tweens started, so this check sees the swapped order.
                if (correctOrder == nowOrder)
                {
                    FinishTrans();
                }
            });
            choosingTar.DOMove(rawTarPos, 0.2f);

            ChangeOrder(choosingTar, tr);
        }
        UpdateOrders();
    }

    /// <summary>
    /// 再切换完成之后 改变按钮对应的顺序
    /// </summary>
    /// <param name="t"></param>
    /// <param name="t2"></param>
    void ChangeOrder(Transform t, Transform t2)
    {
        string tempOrder = t.GetComponent<ClickToMove>().order;
        t.GetComponent<ClickToMove>().order = t2.GetComponent<ClickToMove>().order;
        t2.GetComponent<ClickToMove>().order = tempOrder;

        //播放音效
        SoundsManager.PlaySound_Key();
    }

    /// <summary>
    /// 更新当前顺序
    /// </summary>
    void UpdateOrders()
    {
        // The order is rebuilt by joining each piece's order string in moveTars order: three
        // pieces start as "012", and swapping the first and last gives "210".
        nowOrder = "";
        foreach (GameObject moveTar in moveTars)
        {
            nowOrder += moveTar.GetComponent<ClickToMove>().order;
        }
        Debug.Log(nowOrder);
    }

    /// <summary>
    /// 完成转换
    /// </summary>
    void FinishTrans()
    {
        SoundsManager.PlaySound_OpenDoor();

        // When the required steps are not met, the method returns after the door sound, and the
        // pieces stay playable because _on is still true.
        if (stepsNeed.Count > 0 && !Steps.CheckStep(stepsNeed)) return;
        for (int i = 0; i < moveTars.Count; i++)
        {
            if (!finishColliderContinue)
                moveTars[i].GetComponent<Collider2D>().enabled = false;
        }

        //游戏完成，增加步骤
        if (!string.IsNullOrEmpty(stepsAdd)) Steps.AddStep(stepsAdd);

        _on = false;

        PuzzleSolve();
    }
}

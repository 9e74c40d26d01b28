/*
 * Three toggle buttons each flip a pressed-down marker and add or remove a weight of 1, 2 or 3 in
 * nowNum, and a lamp sprite tweens to a colour picked by the running sum. A2UD3M1Click is attached
 * to each button at Start and passes the release to Press, which updates the count and then calls
 * ShowColor. Sums run from 0 to 6, and one sum can come from different sets: btn3 alone and btn1
 * plus btn2 both give 3.
 */
using UnityEngine;
using DG.Tweening;

public class A2UD3M1 : MonoBehaviour
{
    //red 1 yellow 2 blue 3 green 4 purple 5 white 6
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    /// <summary>
    /// Sum of the weights of the markers that are down; it starts at 0, so it matches them only if
    /// all three markers start inactive.
    /// </summary>
    int nowNum = 0;
    public GameObject down1;
    public GameObject down2;
    public GameObject down3;
    public GameObject colorShowing;
    /// <summary>
    /// Children are looked up by name, replacing any Inspector values; if a child is missing,
    /// .gameObject throws.
    /// </summary>
    void Start()
    {
        down1 = transform.Find("A2UD3M1Down1").gameObject;
        down2 = transform.Find("A2UD3M1Down2").gameObject;
        down3 = transform.Find("A2UD3M1Down3").gameObject;
        btn1 = transform.Find("A2UD3M1Btn1").gameObject;
        btn2 = transform.Find("A2UD3M1Btn2").gameObject;
        btn3 = transform.Find("A2UD3M1Btn3").gameObject;
        colorShowing = transform.Find("A2UD3M1Lamp").gameObject;
        btn1.AddComponent<A2UD3M1Click>().parent = this;
        btn2.AddComponent<A2UD3M1Click>().parent = this;
        btn3.AddComponent<A2UD3M1Click>().parent = this;
        ShowColor();
    }
    public void Press(GameObject btn)
    {
        // Each branch reads its marker's state first, so pressing the same button again takes its
        // weight back out.
        if (btn == btn1)
        {
            if (down1.activeInHierarchy)
            {
                down1.SetActive(false);
                nowNum--;
            }
            else
            {
                down1.SetActive(true);
                nowNum++;
            }
        }
        else if (btn == btn2)
        {
            if (down2.activeInHierarchy)
            {
                nowNum -= 2;
                down2.SetActive(false);
            }
            else
            {
                nowNum += 2;
                down2.SetActive(true);
            }
        }
        else if (btn == btn3)
        {

            if (down3.activeInHierarchy)
            {
                nowNum -= 3;
                down3.SetActive(false);
            }
            else
            {
                nowNum += 3;
                down3.SetActive(true);
            }
        }
        ShowColor();

    }
    /// <summary>
    /// Example: with btn1 and btn3 down the sum is 4, giving a 0.2 s tween to green.
    /// </summary>
    void ShowColor()
    {
        SpriteRenderer sr = colorShowing.GetComponent<SpriteRenderer>();
        if (nowNum == 1)
        {
            sr.DOColor(Color.red, 0.2f);
        }
        else if (nowNum == 2)
        {
            sr.DOColor(Color.yellow, 0.2f);

        }
        else if (nowNum == 3)
        {
            sr.DOColor(Color.blue, 0.2f);

        }
        else if (nowNum == 4)
        {
            sr.DOColor(Color.green, 0.2f);

        }
        else if (nowNum == 5)
        {
            sr.DOColor(new Color(1, 0.2f, 1), 0.2f);
        }
        else if (nowNum == 6)
        {
            sr.DOColor(Color.white, 0.2f);
        }
        else
        {
            // Any running colour tween is killed first, or it would keep writing over the grey set
            // next; a sum of 0 lands here.
            sr.DOKill();
            sr.color = Color.grey;
        }
    }
}
public class A2UD3M1Click : MonoBehaviour, GameFrame.IClickable
{
    public A2UD3M1 parent;
    public void PressDown(Vector3 inputPosition)
    {

    }

    public void Pressing(Vector3 inputPosition)
    {


    }

    public void PressUp(Vector3 inputPosition)
    {
        parent.Press(gameObject);
    }
}

/*
 * One scene instance runs the hunt through static state: StartHunt shows the eye and the countdown
 * slider, Update adds elapsed seconds to the slider, and the hunt ends through NotHuntting or by
 * killing the player. Start must run before any static call, since they all go through Instance.
 * The ironDoor, isUnder and see flags outlast the hunt and are read by other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameFrame;

public class HunterComming : MonoBehaviour
{
    public static bool ironDoor = false;
    public static bool isUnder = false;
    public static HunterComming Instance;
    public Slider hunttingSlider;
    public GameObject eye;
    public static bool tfHuntting { get; private set; }
    public static bool see { get; private set; }
    public GameObject tFShowJustOnce;
    void Start()
    {
        Instance = this;
        tfHuntting = false;
        hunttingSlider.value = 0;
    }

    void Update()
    {

        // Starting from 0, see is set and the eye hidden once the slider passes 8, and the player
        // dies at 12 s. Slider clamps value to its maxValue, so that must be at least 12.
        if (tfHuntting)
        {
            hunttingSlider.value += Time.deltaTime;
            if (eye.activeInHierarchy && hunttingSlider.value > 8)
            {
                see = true;
                eye.SetActive(false);
            }
            else if (hunttingSlider.value >= 12)
            {
                NotHuntting();
                KillPlayer();
            }

        }
    }
    public static void StartHunt()
    {
        tfHuntting = true;
        see = false;
        Instance.eye.SetActive(true);
        if (!isUnder)
        {
            Instance.hunttingSlider.value = 0;
        }
        else
        {
            Instance.hunttingSlider.value = 8;
            Debug.Log("isunder");
        }
        Instance.hunttingSlider.gameObject.SetActive(true);
        GameObject obj = Instance.tFShowJustOnce;
        obj.SetActive(true);

        obj.transform.localScale = Vector3.zero;
        obj.GetComponent<Image>().color = Color.black;
        // The flash fades over 1.6 s but is deactivated when the 0.4 s scale tween ends.
        obj.GetComponent<Image>().DOFade(0, 1.6f);
        obj.transform.DOScale(2f, 0.4f).OnKill(delegate { Instance.tFShowJustOnce.SetActive(false); });


    }
    public static void NotHuntting()
    {
        tfHuntting = false;
        Instance.hunttingSlider.gameObject.SetActive(false);
    }

    public void KillPlayer()
    {
        SoundsManager.instance.PauseMusic();
        GameFrame.GameController.CleanSecondary();
        GameFrame.GameController.CleanMains();
        GameFrame.GameController.LoadMain("A2", "GG");
        
    }

    /// <summary>
    /// hide from Tf
    /// </summary>
    public void Hide()
    {
        
        // Unlike NotHuntting, this leaves the slider showing.
        tfHuntting = false;
    }
}

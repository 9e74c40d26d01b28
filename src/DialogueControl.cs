/*
 * Plays a scripted conversation. Set_Order_Contents must supply the lines, and for each line the
 * index of its speaking character, before Start runs. Start records each character's home position
 * and fades in the mask; each line then slides its speaker to posA or posB and types the text.
 * Clicks are ignored during the fades, finish the current line at once while it is typing, and
 * otherwise advance. After the last line the characters return home, the mask fades out, open is
 * shown and close destroyed, and this object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class DialogueControl : MonoBehaviour, IPointerClickHandler
{
    public List<Transform> characters;//按字典顺序
    public Transform contentMask;
    public Transform posA;
    public Transform posB;
    public Text dialogueContent;

    private List<Vector3> rawPositions;
    private List<string> contents;
    private List<int> order;

    /// <summary>
    /// Character index for the line currently shown, kept so NextSpeak can send that character back
    /// home.
    /// </summary>
    private int speakingIndex;
    private int dialogueNum;
    private bool ending = false;
    private bool starting = false;
    private bool speaking = false;

    public GameObject open;
    public GameObject close;
    private bool notSave;

    private AudioSource au;
    /// <summary>
    /// contents and order are paired by index, so order needs at least as many entries as contents;
    /// the open and close objects passed here replace the inspector values.
    /// </summary>
    public void Set_Order_Contents(List<string> contents, List<int> order, GameObject open, GameObject close,bool Nsa)
    {
        this.contents = contents;
        this.order = order;
        this.open = open;
        this.close = close;
        this.notSave = Nsa;
    }


    // Use this for initialization
    void Start()
    {
        if (contents.Count < 0 || order.Count < 0)
        {
            Debug.Log("empty string or order");
            return;
        }
        dialogueContent.GetComponent<Text>().font = Resources.Load<Font>("AaWanWan");
        rawPositions = new List<Vector3>();
        for (int i = 0; i < characters.Count; i++)
        {
            rawPositions.Add(characters[i].position);
        }

        StartSpeak();
        speaking = true;
        // The audio source is added even when SoundsManager has no instance, so EndSpeak can
        // always stop it.
        au = this.gameObject.AddComponent<AudioSource>();
        if (SoundsManager.instance != null)
        {
            au.clip = SoundsManager.instance.speaking;
            au.Play();
            au.loop = true;
        }
    }

    /// <summary>
    /// 开始说话，
    /// </summary>
    void StartSpeak()
    {
        // Marks the game busy; EndSpeak calls SetFree right after starting its fade-out, not when
        // the fade finishes.
        GameFrame.GameController.SetBussy();
        speakingIndex = 0;
        dialogueNum = 0;
        Image ima = contentMask.GetComponent<Image>();
        starting = true;
        ima.DOFade(1, 0.6f).OnKill(() =>
        {
            Speaking(0);
            starting = false;
        });
    }


    /// <summary>
    /// 开始说话
    /// </summary>
    void Speaking(int contentIndex)
    {
        speaking = true;

        speakingIndex = order[contentIndex];
        dialogueContent.DOKill();
        dialogueContent.text = "";
        string content = contents[contentIndex];
        // Even character indexes stand at posA and odd ones at posB.
        Transform tar = order[contentIndex] % 2 == 0 ? posA : posB;
        dialogueContent.DOKill();
        dialogueContent.text = "";
        characters[order[contentIndex]].DOMove(tar.position, 0.4f).OnKill(() =>
        {
            // Typing takes 0.1 seconds per character, so a 20 character line takes 2 seconds;
            // speaking clears only when typing completes.
            dialogueContent.DOText(content, content.Length * 0.1f).SetEase(Ease.Linear).OnComplete(() =>
            {
                speaking = false;
            });
        });
    }

    /// <summary>
    /// 结束当前说话动画，直接显示说话
    /// </summary>
    void FinishSpeak()
    {
        dialogueContent.DOKill();
        speakingIndex = order[dialogueNum];
        // Skips the current animation by snapping every character home, then putting only the
        // current speaker at its spot and showing the whole line.
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].DOKill();
            characters[i].position = rawPositions[i];
        }

        Transform tar = order[dialogueNum] % 2 == 0 ? posA : posB;
        characters[order[dialogueNum]].position = tar.position;
        dialogueContent.text = contents[dialogueNum];
        speaking = false;
    }

    /// <summary>
    /// 依照顺序 执行下一句话
    /// </summary>
    void NextSpeak()
    {
        dialogueContent.DOKill();
        dialogueContent.text = "";
        dialogueNum++;
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].DOKill();
        }
        // Past the last line the dialogue ends; otherwise the previous speaker walks home, and the
        // next line starts from that move's OnKill.
        if (dialogueNum >= contents.Count)
        {
            EndSpeak();
        }
        else
        {
            speaking = true;
            characters[speakingIndex].DOMove(rawPositions[speakingIndex], 0.4f).OnKill(() =>
            {
                Speaking(dialogueNum);
            });
        }
    }

    /// <summary>
    /// 结束说话
    /// </summary>
    public void EndSpeak()
    {
        au.Stop();
        ending = true;
        dialogueContent.DOKill();
        for (int i = 0; i < characters.Count; i++)
        {
            characters[i].DOKill();
            characters[i].position = rawPositions[i];
        }
        dialogueContent.gameObject.SetActive(false);
        Image ima = contentMask.GetComponent<Image>();
        // The original colour is saved before fading so the mask gets its alpha back once it is
        // deactivated.
        Color rawContentColor = ima.color;
        ima.DOFade(0, 0.4f).OnComplete(() =>
            {
                ima.color = rawContentColor;
                ima.gameObject.SetActive(false);
                ending = false;

                if (open != null)
                {
                    open.SetActive(true);
                    // Unless notSave is set, the shown object's name is saved as open and the
                    // destroyed object's name as hidden.
                    if (!notSave) PlayerPrefs.SetInt(open.name, (int)GameFrame.SaveState.open);
                }
                if (close != null)
                {
                    Destroy(close);
                    if (!notSave) PlayerPrefs.SetInt(close.name, (int)GameFrame.SaveState.hide);
                }
                Destroy(this.gameObject);
                
            });
        GameFrame.GameController.SetFree();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (ending || starting) { return; }
        if (!speaking)
        {
            NextSpeak();
        }
        else
        {
            FinishSpeak();
        }
    }
}

/*
 * Types "Loading..." over one second on repeat, and after one second starts loading the scene at
 * build index 2 in the background.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour {

    public Text t;
	// Use this for initialization
	void Start () {
        StartCoroutine(ClickToStartGame());
	}

    IEnumerator ClickToStartGame()
    {
        t.DOText("Loading...", 1f).SetLoops(-1);
        yield return new WaitForSeconds(1f);
        SceneManager.LoadSceneAsync(2);
    }
}

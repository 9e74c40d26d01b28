/*
 * Holds an inspector array of key objects; its methods perform no actions.
 */
using UnityEngine;

public class A1TheatreBackGround : MonoBehaviour {
    public GameObject[] keys;

	// Use this for initialization
	void Start () {
	}
    void ShowK(Transform key)
    {

    }

    void HideK(Transform k)
    {

    }
}

/*
 * On the first visit in a save the room plays its light-on animation and records the lights and
 * the TownPower step; later visits just remove the black overlay.
 */
using UnityEngine;

public class TestRoomShowLight : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject black;
    public Animator animator;
    void Start()
    {
        if (PlayerPrefs.GetString("TestRoom1LightControl") == "HasLight")
        {
            black.SetActive(false);
        }
        else
        {
            // The black object stays active here; only its sprite stops drawing.
            black.GetComponent<SpriteRenderer>().enabled = false;
            animator.enabled = true;
            PlayerPrefs.SetString("TestRoom1LightControl", "HasLight");
            PlayerPrefs.SetInt("StreetLights", (int)GameFrame.SaveState.open);
            PlayerPrefs.SetInt("A1TheatreGameRoomGreenLamp", (int)GameFrame.SaveState.open);
            GameFrame.Steps.AddStep("TownPower");
        }
    }
    private void OnDisable()
    {
        animator.enabled = false;
    }
}

/*
 * Copies the last hunt's see and ironDoor flags into the Animator's See and iron bools at Start.
 */
using UnityEngine;

public class SetAnimaPara : MonoBehaviour
{
    void Start()
    {
        GetComponent<Animator>().SetBool("See", HunterComming.see);
        GetComponent<Animator>().SetBool("iron", HunterComming.ironDoor);
    }


}

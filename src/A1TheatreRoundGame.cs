/*
 * Once the TheatreBallPutttt step is recorded, turns this object at 30 degrees per second while
 * the left mouse button is held after a ray hit a control transform. turnToLeft raises the z angle
 * and turnToRight lowers it, and releasing the button clears both flags.
 */
using UnityEngine;
using GameFrame;

public class A1TheatreRoundGame : MonoBehaviour {

    float rawAngle;

    public Transform turnToRight, turnToLeft;

    Camera cam;

    public bool turnLeft, turnRight;

	// Use this for initialization
	void Start () {
        cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
        if (!Steps.CheckStep("TheatreBallPutttt")){
            return;
        }

        // A flag set by one hit stays on while the button is held, even if the pointer moves off
        // the control; if both flags get set, the left turn wins.
        if (Input.GetMouseButton(0))
        {
            Transform tr = GameController.ShootRay();
            if (tr == turnToLeft)
            {
                turnLeft = true;
            }
            else if (tr == turnToRight)
            {
                turnRight = true;
            }
        }
        else
        {
            turnLeft = turnRight = false;
        }

        if (turnLeft)
        {
            transform.rotation = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z + Time.deltaTime * 30);
        }
        else if (turnRight)
        {
            transform.rotation = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z - Time.deltaTime * 30);
        }
    }

}

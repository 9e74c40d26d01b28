/*
 * Three pointer callbacks, press, hold and release, each taking the input position as a Vector3.
 */
using UnityEngine;

namespace GameFrame
{
    //可点击的物体：GameController 把按下、按住、抬起送到它
    public interface IClickable
    {
        void PressDown(Vector3 inputPosition);
        void Pressing(Vector3 inputPosition);
        void PressUp(Vector3 inputPosition);
    }
}

/*
 * Three stored states with fixed values, and a delegate that takes and returns nothing.
 */
namespace GameFrame
{
    //存在 PlayerPrefs 里的物体状态（以物体名字为键）
    public enum SaveState
    {
        hide = -6,
        collider = 5,
        open = 6
    }

    public delegate void normalDelegate();
}

/*
 * Keeps a vertical toolbar laid out as children change, using the gap between tool1 and tool2
 * measured in Start as the spacing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightToolSizeAdjust : MonoBehaviour {

    public Transform tool1;
    public Transform tool2;

    float distance = 0;

    void Start()
    {
        distance = tool1.position.y - tool2.position.y;
    }

    void OnTransformChildrenChanged()
    {
        // Places the last child one gap below the child before it, which needs at least two
        // children; height then grows by 103 per child, so 6 children give 618.
        transform.GetChild(transform.childCount - 1).position = transform.GetChild(transform.childCount - 2).position + Vector3.down * distance;
        RectTransform rx = GetComponent<RectTransform>();
        rx.sizeDelta = new Vector2(rx.sizeDelta.x, transform.childCount * 103);

        if (transform.childCount > 5)
        {
            // From the sixth child on, each is placed at tool1 minus its index times the gap, so
            // child 5 sits five gaps down.
            for (int i = 5; i < transform.childCount; i++)
            {
                transform.GetChild(i).position = new Vector3(tool1.position.x, tool1.position.y - distance * i, tool1.position.z);
            }
        }
    }
}

/*
 * Each frame, unless guding is set, finds overlapping circle colliders on the Clickable layer near
 * its own depth and picks one whose rotating value is nonzero. If the two circles overlap within a
 * set margin, it takes that value with its sign flipped and turns at that rate, so chained pieces
 * pass rotation along in alternating directions.
 */
using UnityEngine;

public class A1TestRoomDoorCLS : MonoBehaviour {



    CircleCollider2D circle;

    public int rotating = 0;

    int mask;

    ContactFilter2D cf;

    CircleCollider2D[] result = new CircleCollider2D[2];

    public bool guding;

	// Use this for initialization
	void Start () {
        mask = LayerMask.GetMask(new string[] { "Clickable" });

        circle = GetComponent<CircleCollider2D>();

        cf = new ContactFilter2D();

        cf.layerMask = mask;

        cf.minDepth = transform.position.z - 0.1f;
        cf.maxDepth= transform.position.z + 0.1f;
        cf.useDepth = true;
        cf.useTriggers = true;

    }
	

    void Update()
    {
        if (guding)
        {
            return;
        }
        // OverlapCollider leaves slots past its hit count untouched, so clearing stops hits from
        // an earlier frame from lingering in result.
        System.Array.Clear(result, 0, result.Length);
        circle.OverlapCollider(cf,result);

        CircleCollider2D nb = null;

        if(result[0]!=null && result[1] != null)
        {
            nb = result[0].GetComponent<A1TestRoomDoorCLS>().rotating != 0 ? result[0] : null;

            if(nb == null)
                nb = result[1].GetComponent<A1TestRoomDoorCLS>().rotating != 0 ? result[1] : null;
        }else if(result[0] != null || result[1] != null)
        {
            nb = result[0] != null ? result[0] : result[1];
            nb = nb.GetComponent<A1TestRoomDoorCLS>().rotating != 0 ? nb : null;
        }


        if (nb == null)
        {
            rotating = 0;
            return;
        }


        if (DistanceCorrect(circle,nb) ==true)
        {
            rotating =  nb.GetComponent<A1TestRoomDoorCLS>().rotating  *(-1);
        }
        else
        {
            rotating = 0;
        }



        if (rotating != 0)
        {
            Rotate();
        }

    }

    private void Rotate()
    {
         transform.rotation = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z+Time.deltaTime*100*rotating );


    }

    //判断两个圆心之间的距离是不是在误差允许之内。
    public static bool DistanceCorrect(CircleCollider2D c1, CircleCollider2D c2)
    {
        // d is the gap between the circle edges, where negative means overlap: centres 1.9 apart
        // with radii 1 and 1 give d = -0.1, which is inside the accepted band.
        float d = Vector2.Distance(c1.transform.position, c2.transform.position) - c1.radius - c2.radius;

        return d < -0.05f && d > -0.15f;

    }
}

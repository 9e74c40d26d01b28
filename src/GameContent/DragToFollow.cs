/*
 * A mouse press whose short upward ray hits this object starts following. While following, this
 * object and followTar both move each frame to the pointer's world x and y, keeping followTar's z.
 * Releasing the button, a second touch, or disabling the object stops it.
 */
using UnityEngine;

namespace GameContent
{
    public class DragToFollow : MonoBehaviour
    {
        public Camera cam;
        public Transform followTar;
        public bool following;

        private void Start()
        {
            if (cam==null)
            {
                cam = Camera.main;
            }
        }
        void Update()
        {
	        if(Input.GetMouseButtonDown(0))
            {
                // Casts 0.1 units upward from the pointer's world point, and following starts only
                // if the first 2D collider hit belongs to this transform.
                var rayHit = Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mousePosition), Vector2.up, 0.1f);
                if (rayHit && rayHit.transform == transform)
                {
                    following = true;
                }
            }
            else if (Input.GetMouseButtonUp(0)||Input.touchCount>1)
            {
                following = false;
            }
            if(following)
            {
                Vector3 mousePoint = cam.ScreenToWorldPoint(Input.mousePosition);
                Vector3 nextPos = new Vector3(mousePoint.x, mousePoint.y, followTar.position.z);
                transform.position = nextPos;
                followTar.position = nextPos;
            }
        }

        private void OnDisable()
        {
            following = false;
        }
    }
}

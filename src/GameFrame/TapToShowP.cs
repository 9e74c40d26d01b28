/*
 * Spawns a particle burst under GameController's contentRoot on each left click or tap, plays a
 * sound, and destroys the burst after two seconds. The 2-second DOScale tween serves as the timer,
 * since OnKill fires when the finished tween is removed.
 */
using UnityEngine;
using DG.Tweening;

namespace GameFrame
{
    public class TapToShowP : MonoBehaviour
    {
        public GameObject ps;
        public Camera mainC;
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                GameObject go = Instantiate(ps, GameController.gameController.contentRoot,false);
                go.transform.position = mainC.ScreenToWorldPoint(Input.mousePosition);
                go.GetComponent<ParticleSystem>().Emit(3);
                // Puts the burst on this object's z plane instead of the depth ScreenToWorldPoint
                // returned.
                go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, transform.position.z);
                go.transform.DOScale(Vector3.one, 2).OnKill(() =>
                    {
                        Destroy(go);
                    }
                );
                SoundsManager.PlaySound_PutOrDoor();
            }
        }
    }
}

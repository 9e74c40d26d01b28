/*
 * Turns 2D objects to face a point by setting only their Z rotation. CalculateAngle measures the
 * direction from rawPos to tarPos in degrees, shifts it by which local axis counts as the front,
 * and wraps the result into -180 to 180. LookAt feeds it the object's own position and writes the
 * result to localEulerAngles.
 */
using UnityEngine;

namespace GameFrame
{
    public class Rotation2D : MonoBehaviour
    {
        /// <summary>
        /// 前方使用那个轴  Up代表Z轴   Left代表X轴
        /// </summary>
        /// <param name="vector2Zero"></param>
        /// <param name="rawPos"></param>
        /// <param name="tarPos"></param>
        /// <returns></returns>
        public static float CalculateAngle(Vector2 vector2Zero, Vector2 rawPos, Vector2 tarPos)
        {
            //得到目标和参考物体之间的相对坐标
            float angle = Mathf.Atan2(tarPos.y - rawPos.y, tarPos.x - rawPos.x) * Mathf.Rad2Deg;
            //有些不希望自己的Up、Left代表正对方向
            //Up代表Z轴  ,UnityEngine.Object下默认物体的Up就是Z轴的Up所以
            if (vector2Zero == Vector2.up)
            {
                // With up as the front, a target straight above (Atan2 gives 90) yields 0. Any
                // vector other than up, left or down keeps the raw angle, so +X is the front.
                angle -= 90;
            }
            //UnityEngine.Object下默认物体的Zero就是Z轴的Left所以
            else if (vector2Zero == Vector2.left)
            {
                angle -= 180;
            }
            else if (vector2Zero == Vector2.down)
            {
                angle += 90;
            }
            //优化获得锐角
            angle = angle > 180 ? angle - 360 : angle;
            // One wrap is enough because Atan2 gives -180 to 180 and the shift is at most 180;
            // e.g. a left front with a target below gives -90 - 180 = -270, which wraps to 90.
            angle = angle < -180 ? 360 + angle : angle;
            return angle;
        }
        public static void LookAt(Transform rotateTar, Transform lookTar, Vector2 head)
        {
            LookAt(rotateTar, lookTar.position, head);

        }
        public static void LookAt(Transform rotateTar, Vector3 position, Vector2 head)
        {
            float angle = CalculateAngle(head, rotateTar.position, position);
            rotateTar.transform.localEulerAngles = new Vector3(0, 0, angle);
        }
    }
}

/*
 * Data-only marker exposing a camera status number and optional box extents relative to its
 * position, which the editor draws as guide lines.
 */
using UnityEngine;

namespace lanrivio
{
    public class CameraSpecialPoint : MonoBehaviour {

        public int iCameraStatus = 0;
        //方框，进入即触发
        public bool isBox = false;

        //方框数值
        public float Left_X = 0.0f;
        public float Right_X = 0.0f;
        public float Up_Y = 0.0f;
        public float Down_Y = 0.0f;
        /// <summary>
        /// 50 is treated as unset: the gizmo draws the forward line only for other values.
        /// </summary>
        public float foward_Z = 50.0f;

        public int GetCameraStatus()
        {
            return iCameraStatus;
        }

        void OnDrawGizmos()
        {
            if (isBox)
            {
                // Draws the horizontal and vertical extents as two crossing lines rather than a
                // rectangle; Debug.DrawLine output shows in the Scene view.
                Debug.DrawLine(this.transform.position + new Vector3(Left_X, 0, 0), this.transform.position + new Vector3(Right_X, 0, 0));
                Debug.DrawLine(this.transform.position + new Vector3(0, Down_Y, 0), this.transform.position + new Vector3(0, Up_Y, 0));
                if (foward_Z != 50.0f)
                {
                    Debug.DrawLine(this.transform.position + new Vector3(0, 0, 0), this.transform.position + new Vector3(0, 0, foward_Z));
                }
            }

        }
    }
}

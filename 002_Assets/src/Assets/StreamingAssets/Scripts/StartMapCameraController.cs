/*
 * Holds three step flags and a public array of start-map camera points, reached through a static
 * instance set in Awake. DetectCameraPoint turns detection on or off for every point in the array.
 * Turning detection on also clears all three step flags.
 */
using UnityEngine;

namespace lanrivio
{
    public class StartMapCameraController : MonoBehaviour
    {
        public StartMapCameraPoint[] startMapCameraPointsArray;
        private static StartMapCameraController _instance;
        private bool bStep1 = false;
        private bool bStep2 = false;
        private bool bStep3 = false;

        public void SetStep1(bool b)
        {
            bStep1 = b;
        }

        public void SetStep2(bool b)
        {
            bStep2 = b;
        }

        public void SetStep3(bool b)
        {
            bStep3 = b;
        }

        public bool GetStep1()
        {
            return bStep1;
        }

        public bool GetStep2()
        {
            return bStep2;
        }

        public bool GetStep3()
        {
            return bStep3;
        }

        public static StartMapCameraController GetInstance()
        {
            return _instance;
        }

        void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// 探测剧情地图镜头
        /// </summary>
        public void DetectCameraPoint(bool bDetect)
        {
            // Steps are cleared only when detection turns on; turning it off leaves them
            // unchanged.
            if (bDetect)
            {
                SetStep1(false);
                SetStep2(false);
                SetStep3(false);
            }
            for (int i = 0; i < startMapCameraPointsArray.Length; ++i)
            {
                startMapCameraPointsArray[i].bDetcet = bDetect;
            }
        }
    }
}

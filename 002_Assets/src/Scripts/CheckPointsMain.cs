/*
 * Singleton that advances the player along the control points of the current map tile and decides
 * when tiles are destroyed and created. Each call to SetNextMidPointandRotation turns a distance
 * along the path into a spline parameter and stores the midpoint and heading angles that the
 * getters return. SetNextPointand does the same tile switching from a z position instead. Crossing
 * a tile's end asks MapController for the next tile, reloads its points through SetCurrentPatchCPs
 * and carries the overshoot into it. XIAGU and StartMap tiles also keep a short history of
 * positions and yaw for a delayed camera.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lanrivio
{
    public class CheckPointsMain : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so GetInstance returns null before any instance wakes, and the last one to
        /// wake when several exist.
        /// </summary>
        static CheckPointsMain _instance = null;

        private MapController mapController;

        private GameAssetPool gameAssetPool;

        private PlayerController playerController;

        public static CheckPointsMain GetInstance()
        {
            return CheckPointsMain._instance;
        }

        private void Awake()
        {
            CheckPointsMain._instance = this;
        }

        /// <summary>
        /// Fetching in Start means every Awake in the scene has already run, so the other
        /// singletons are set.
        /// </summary>
        private void Start()
        {
            this.mapController = MapController.GetInstance();
            this.gameAssetPool = GameAssetPool.GetInstance();
            this.playerController = PlayerController.GetInstance();
            this.currentPercent = 0.0f;
        }

        /// <summary>
        /// Copy of the current tile's control points, replaced on each tile switch.
        /// </summary>
        private Vector3[] cPPositions;

        private MapTile currentMapTile;
        /// <summary>
        /// Tile length used for XIAGU and StartMap tiles; other types assume 50 through the 0.02
        /// factor.
        /// </summary>
        private float fPathLengthReal = 50.0f;

        //points
        private Vector2 current_MidPoint = new Vector2();
        /// <summary>
        /// Full 3D point, updated only on XIAGU and StartMap tiles.
        /// </summary>
        private Vector3 current_MidPoint_Interp = new Vector3();

        private float currentPercent = 0.0f;

        private MapTileType currentMapTileType = MapTileType.NORMALL;

        //距离超过0.3时进行一次mapTile检查，销毁上一个mapTile
        private int iDestoryMapTileFlag = 0;

        private float currentAngle_XZ = 0.0f;
        private float currentAngle_YZ = 0.0f;
        private Vector3 currentDir = new Vector3();

        /// <summary>
        /// Loads the tile MapController reports as current: its type, its real length and a copy of
        /// its control points, and sets the map distance to 50. Call after CreateNextMapTile so the
        /// new tile is read.
        /// </summary>
        public void SetCurrentPatchCPs()
        {
            this.currentMapTile = this.mapController.GetCurrentMapTile();
            this.currentMapTileType = this.currentMapTile.mapTileType;
            this.fPathLengthReal = this.currentMapTile.GetMapTileLengthReal();
            this.mapController.SetMapCurrentDistance(50.0f);
            this.cPPositions = new Vector3[this.currentMapTile.CPPositions.Length];
            for (int i = 0; i < this.cPPositions.Length; i++)
            {
                this.cPPositions[i] = this.currentMapTile.CPPositions[i];
            }
        }

        //寻路算法――决定角色移动速度
        private Vector3 Interp(Vector3[] pts, float t)
        {
            // Same Catmull-Rom sampling as in CameraPath: t from 0 to 1 spans all Length - 3
            // segments of the tile's points.
            t = Mathf.Clamp(t, 0.0f, 2f);
            int numSections = pts.Length - 3;
            int currPt = Mathf.Min(Mathf.FloorToInt(t * (float)numSections), numSections - 1);
            float u = t * (float)numSections - (float)currPt;

            Vector3 a = pts[currPt];
            Vector3 b = pts[currPt + 1];
            Vector3 c = pts[currPt + 2];
            Vector3 d = pts[currPt + 3];

            return .5f * (
                (-a + 3f * b - 3f * c + d) * (u * u * u)
                + (2f * a - 5f * b + 4f * c - d) * (u * u)
                + (-a + c) * u
                + 2f * b
            );
        }

        /// <summary>
        /// Evaluates one segment from the first four points only, with t unclamped: t = 0 gives
        /// pts[1] and t = 1 gives pts[2]. Later points are ignored, and t above 1 extrapolates.
        /// </summary>
        private Vector3 Interp_Lanrivio(Vector3[] pts, float t)
        {
            return .5f * (
                (-pts[0] + 3f * pts[1] - 3f * pts[2] + pts[3]) * (t * t * t)
                + (2f * pts[0] - 5f * pts[1] + 4f * pts[2] - pts[3]) * (t * t)
                + (-pts[0] + pts[2]) * t
                + 2f * pts[1]
            );
        }

        //获得当前的Pos
        public float SetNextMidPointandRotation(float currentDistanceOnPath, float currentForwardSpeed)
        {
            // Example for a normal tile: distance 20 plus speed 1 gives 21 * 0.02 = 0.42. A XIAGU
            // tile of length 120 gives 21 / 120 = 0.175.
            if (this.currentMapTileType == MapTileType.XIAGU || this.currentMapTileType == MapTileType.StartMap)
            {
                this.currentPercent = (currentDistanceOnPath + currentForwardSpeed) / this.fPathLengthReal;
            }
            else
            {
                this.currentPercent = (currentDistanceOnPath + currentForwardSpeed) * 0.02f;
            }

            // Past 30 percent of the tile, the previous tile is destroyed once; the flag blocks
            // repeats until a tile switch clears it.
            if (iDestoryMapTileFlag == 0 && this.currentPercent > 0.3f)
            {
                this.iDestoryMapTileFlag = 1;
                this.mapController.DestroyMapTile();
            }

            // While GetBReadyEnterFuBen is true the switch is skipped, so the parameter can grow
            // past 1 and sampling continues beyond the tile end.
            if (this.currentPercent >= 1.0f)
            {
                if (!this.mapController.GetBReadyEnterFuBen())
                {
                    iDestoryMapTileFlag = 0;
                    this.mapController.CreateNextMapTile();
                    // Carries the overshoot into the new tile: distance 49.5 with speed 1 on a
                    // 50-unit tile gives 0.5. Mathf.Abs turns a negative result into a positive
                    // distance.
                    currentDistanceOnPath = currentDistanceOnPath + currentForwardSpeed - this.fPathLengthReal;
                    currentDistanceOnPath = Mathf.Abs(currentDistanceOnPath);

                    // The player gets the carried distance, and the value returned below is this
                    // distance plus speed again, 1.5 in the example.
                    this.playerController.SetCurrentDistanceOnPath(currentDistanceOnPath);

                    this.SetCurrentPatchCPs();

                    //获得当前的Pos
                    if (this.currentMapTileType == MapTileType.XIAGU || this.currentMapTileType == MapTileType.StartMap)
                    {
                        this.currentPercent = (currentDistanceOnPath + currentForwardSpeed) / this.fPathLengthReal;
                    }
                    else
                    {
                        this.currentPercent = (currentDistanceOnPath + currentForwardSpeed) * 0.02f;
                    }
                }
            }

            if (this.currentMapTileType == MapTileType.XIAGU || this.currentMapTileType == MapTileType.StartMap)
            {
                var tt = this.Interp(cPPositions, this.currentPercent);
                this.current_MidPoint.x = tt.x;
                // The 2D midpoint stores world z in its y component.
                this.current_MidPoint.y = tt.z;
                this.current_MidPoint_Interp = tt;

                // Central difference of ±0.001 for the heading, as in CameraPath.
                Vector3 p1 = this.Interp(cPPositions, this.currentPercent + 0.001f);
                Vector3 p2 = this.Interp(cPPositions, this.currentPercent - 0.001f);
                this.currentDir = p1 - p2;
                this.currentAngle_XZ = this.PosAngleofVector_XZ(this.currentDir);
                this.currentAngle_YZ = this.PosAngleofVector_YZ(this.currentDir);

                if (this.currentAngle_XZ > 180.0f)
                    this.currentAngle_XZ -= 360.0f;
                if (this.currentAngle_YZ > 180.0f)
                    this.currentAngle_YZ -= 360.0f;

                // Keeps at most iCameraPosLength samples and drops the oldest when full, so index
                // 0 is the oldest of the last 14. The outer test always holds because the list
                // never grows past that size.
                if (this.cameraPosList.Count <= this.iCameraPosLength)
                {
                    if (this.cameraPosList.Count == this.iCameraPosLength)
                    {
                        this.cameraPosList.RemoveAt(0);
                        this.cameraAngleList.RemoveAt(0);
                    }
                    this.cameraPosList.Add(tt);
                    this.cameraAngleList.Add(this.currentAngle_XZ);
                }
            }
            else
            {
                // Other tile types use only the single-segment evaluation; they do not update the
                // 3D point, the angles or the camera history.
                var tt = this.Interp_Lanrivio(cPPositions, this.currentPercent);
                this.current_MidPoint.x = tt.x;
                this.current_MidPoint.y = tt.z;
            }


            return currentDistanceOnPath + currentForwardSpeed;
        }


        /// <summary>
        /// Variant keyed on hero z relative to the tile origin: it destroys the previous tile 15
        /// units in and switches at 50, so it assumes 50-unit tiles. Example: a tile at z 200
        /// destroys its predecessor past 215 and switches at 250.
        /// </summary>
        public void SetNextPointand(float currentHeroPosition)
        {
            if (this.iDestoryMapTileFlag == 0 && currentHeroPosition > this.currentMapTile.transform.position.z + 15.0f)
            {
                this.iDestoryMapTileFlag = 1;
                this.mapController.DestroyMapTile();
            }

            if (currentHeroPosition >= this.currentMapTile.transform.position.z + 50.0f)
            {
                if (!this.mapController.GetBReadyEnterFuBen())
                {
                    this.iDestoryMapTileFlag = 0;
                    this.mapController.CreateNextMapTile();
                    this.SetCurrentPatchCPs();
                }
            }
        }


        private float PosAngleofVector_XZ(Vector3 InputVector)
        {
            // Same yaw as CameraPath: 0 along +z, about 90 along +x, result in 0..360.
            float xzAngle = (float)(57.3 * Mathf.Atan2((float)InputVector.x, (float)InputVector.z));

            if (xzAngle < 0.0f)
            {
                xzAngle += 360.0f;
            }

            return xzAngle;
        }

        private float PosAngleofVector_YZ(Vector3 InputVector)
        {
            // Forces |z| to at least 0.1 so a near-vertical direction gives a finite pitch: y = 1
            // with z = 0 gives about 84 degrees rather than 90. Using the absolute z makes the
            // pitch ignore whether the path runs toward +z or -z.
            if (Mathf.Abs(InputVector.z) < 0.1f)
            {
                InputVector.z = 0.1f;
            }
            float yzAngle = (float)(57.3 * Mathf.Atan2((float)InputVector.y, Mathf.Abs((float)InputVector.z)));

            // A downward direction gives a value above 180 here, which the caller maps back to a
            // negative angle.
            if (yzAngle < 0.0f)
            {
                yzAngle += 360.0f;
            }

            return yzAngle;
        }

        //points--
        public Vector2 GetCurrentMidPoint()
        {
            return this.current_MidPoint;
        }

        public Vector3 GetCurrentMidPoint_Interp()
        {
            return this.current_MidPoint_Interp;
        }

        //rot--
        public float GetCurrentAngle_XZ_Interp()
        {
            return this.currentAngle_XZ;
        }

        public float GetCurrentAngle_YZ_Interp()
        {
            return this.currentAngle_YZ;
        }

        //----- 下鼓相关
        private int iCameraPosLength = 14;
        /// <summary>
        /// Parallel ring buffers filled only on XIAGU and StartMap tiles; entry i of each comes
        /// from the same call.
        /// </summary>
        List<Vector3> cameraPosList = new List<Vector3>();
        List<float> cameraAngleList = new List<float>();

        /// <summary>
        /// Called from the XiaGu_Start marker; after clearing, the getters return their defaults
        /// until 14 new samples exist.
        /// </summary>
        public void ResetCameraPos_XiaGu()
        {
            cameraPosList.Clear();
            cameraAngleList.Clear();
        }

        public Vector3 GetCameraPos_XiaGu()
        {
            // Vector3.zero here means fewer than 14 samples so far.
            if (cameraPosList.Count == iCameraPosLength)
            {
                return cameraPosList[0];
            }
            return Vector3.zero;
        }

        public float GetCameraAngel_XiaGu()
        {
            if (cameraAngleList.Count == iCameraPosLength)
            {
                return cameraAngleList[0];
            }
            return -1;
        }
    }
}

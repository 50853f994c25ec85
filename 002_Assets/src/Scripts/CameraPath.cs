/*
 * Builds an evenly spaced Catmull-Rom control point array from the named children of checkPoints,
 * then samples it to give a camera a position and a heading along the path. SetCPValues sorts the
 * children by name, pads the ends, resamples to arrayCount points and stores the measured length
 * in fPathLength. Before movement, InitMoveLine or SetCurrentCameraPatchCPs copies those points
 * into temp_CPPositions with a world offset. SetNextMidPointandRotation then maps a z coordinate
 * to a fraction of fPathLength and stores the point and yaw that the getters return. OnDrawGizmos
 * draws the raw checkpoints in the editor.
 */
using UnityEngine;

namespace lanrivio
{
    public class CameraPath : MonoBehaviour
    {

        /// <summary>
        /// Holds arrayCount points after SetCPValues: 51 evenly spaced world positions plus one
        /// extrapolated point at each end.
        /// </summary>
        public Vector3[] Parameterized_CPPositions;

        public Transform checkPoints;
        /// <summary>
        /// World-offset copy of Parameterized_CPPositions that SetNextMidPointandRotation samples;
        /// InitMoveLine or SetCurrentCameraPatchCPs rebuilds it.
        /// </summary>
        public Vector3[] temp_CPPositions;

        /// <summary>
        /// Size of the final control point array; ParameterizeCPs places arrayCount - 2 points with
        /// arrayCount - 3 equal gaps between them, so 53 gives 51 points and 50 gaps.
        /// </summary>
        public int arrayCount = 53;

        /// <summary>
        /// Spline length of Parameterized_CPPositions; the divisor that turns distance travelled
        /// along z into a spline parameter.
        /// </summary>
        public float fPathLength = 0;
        private float currentPercent = 0.0f;

        private Vector3 currentDir = Vector3.zero;
        private float currentAngle = 0.0f;
        private Vector3 MidPointVector3 = Vector3.zero;
        private bool isEnd = false;
        /// <summary>
        /// z at which the path starts, subtracted from the camera z before dividing by fPathLength.
        /// </summary>
        private float fCurrentPos_z = 0.0f;

        private void OnDrawGizmos()
        {
            //检查是否有cp01节点
            if (checkPoints.Find("CP_01"))
            {
                {
                    //判断子物体数量
                    //Get the number of children objects.
                    int children = 0;
                    foreach (Transform child in checkPoints)
                        children++;

                    //在cp节点下创建寻路节点数组
                    var arrayCP = new Vector3[children];

                    //逐个为vector3数组赋值
                    //setting value from each cp node to Vector3 Array
                    children = 0;
                    // Looks children up by built names CP_01 upward, so numbering must be
                    // consecutive from 01; a gap makes Find return null and the position access
                    // throws.
                    for (int i = 0; i < arrayCP.Length; i++)
                    {
                        // Indexes below 9 need the zero-padded name: i = 8 gives CP_09, i = 9
                        // gives CP_10.
                        if (i < 9)
                            arrayCP[i] = checkPoints.Find("CP_0" + (i + 1)).position;
                        else
                            arrayCP[i] = checkPoints.Find("CP_" + (i + 1)).position;
                    }
                    // Draws the raw checkpoint positions in number order, not the resampled array.
                    iTween.DrawPath(arrayCP);
                }
            }

        }

        public void SetCPValues()
        {
            SetCurrentPatchCPs();
        }

        /// <summary>
        /// Runs the full build in order: gather, sort by name, pad, resample to even spacing, then
        /// measure. Each step feeds the next, and Interp needs the padded ends before it can
        /// sample.
        /// </summary>
        private void SetCurrentPatchCPs()
        {
            //判断子物体数量
            //Get the number of children objects.
            int children = 0;
            foreach (Transform child in checkPoints)
                children++;

            //在cp节点下创建寻路节点数组
            //creat cp array
            var arrayCP = new Transform[children];
            var realCP = new Vector3[children];

            //逐个为vector3数组赋值
            //setting value from each cp node to Vector3 Array
            children = 0;
            foreach (Transform child in checkPoints)
            {
                arrayCP[children] = child;
                children++;
            }
            // Hierarchy order is not used; sorting by name gives the path order. Names compare as
            // strings, so CP_10 sorts before CP_2 unless numbers are zero padded.
            arrayCP = SortCPsbyName(arrayCP, 0, children);

            children = 0;
            for (int i = 0; i < arrayCP.Length; i++)
            {
                realCP[i] = arrayCP[i].position;
            }
            Parameterized_CPPositions = new Vector3[arrayCount];

            // Adds mirrored end points so the first and last real checkpoints are reached at t = 0
            // and t = 1.
            Parameterized_CPPositions = PathControlPointGenerator(realCP);

            Parameterized_CPPositions = ParameterizeCPs(Parameterized_CPPositions);

            // Measured on the final array, which is the one later sampled.
            fPathLength = PathLength(Parameterized_CPPositions);
        }

        //获得均匀的CP
        private Vector3[] ParameterizeCPs(Vector3[] pts)
        {
            // Walks the spline in t steps of 1e-6, about a million Interp calls, summing chord
            // lengths. It drops a point each time the sum reaches distGap, so output points are
            // roughly equal in arc length rather than in t.
            float precision = 0.000001f;

            float distance = 0f;
            // Example: a length of 100 with arrayCount 53 gives a gap of 100 / 50 = 2.
            float distGap = PathLength(pts) / (arrayCount - 3);

            // pts[1] is the first real point; pts[0] is only the mirrored end.
            Vector3 previous = pts[1];
            Vector3 interP = previous;

            Vector3[] newPath = new Vector3[arrayCount - 2];
            int newPathIndex = 0;
            newPath[newPathIndex] = pts[1];
            newPathIndex++;

            for (float t = 0; t <= 1.0; t += precision)
            {
                interP = this.Interp(pts, t);
                distance += Vector3.Distance(interP, previous);
                // The sum resets to zero instead of carrying the excess, so each gap can be
                // slightly longer than distGap. The index cap keeps the last slot free for the
                // exact end point.
                if (distance >= distGap && newPathIndex < arrayCount - 3)
                {
                    newPath[newPathIndex] = interP;
                    distance = 0f;
                    newPathIndex++;
                }

                previous = interP;
            }

            // Slot arrayCount - 3 (50 for 53) takes the last real point pts[Length - 2], so the
            // path ends exactly there.
            newPath[arrayCount - 3] = pts[pts.Length - 2];
            // Padding the 51 points by two brings the result back to arrayCount entries.
            newPath = PathControlPointGenerator(newPath);
            return newPath;
        }

        private Vector3[] PathControlPointGenerator(Vector3[] path)
        {
            // Returns an array two longer, with the input at indices 1..n and a phantom point at
            // each end mirrored through its neighbour. For pts[1] = (0,0,0) and pts[2] = (1,0,0),
            // pts[0] = (-1,0,0). Needs at least two input points for the mirror to use real
            // neighbours.
            Vector3[] vector = path;
            Vector3[] pts;
            int CURVED = 2;

            pts = new Vector3[vector.Length + CURVED];
            System.Array.Copy(vector, 0, pts, 1, vector.Length);
            pts[0] = pts[1] + (pts[1] - pts[2]);
            pts[pts.Length - 1] = pts[pts.Length - 2] + (pts[pts.Length - 2] - pts[pts.Length - 3]);
            // When the first and last real points coincide, the path is treated as a loop: the
            // phantoms take the second-to-last and second real points so the curve joins smoothly.
            if (pts[1] == pts[pts.Length - 2])
            {
                var tmp = new Vector3[pts.Length];
                System.Array.Copy(pts, tmp, pts.Length);
                tmp[0] = tmp[tmp.Length - 3];
                tmp[tmp.Length - 1] = tmp[2];
                pts = new Vector3[tmp.Length];
                System.Array.Copy(tmp, pts, tmp.Length);
            }
            return (pts);
        }

        //获得路线总长度
        private float PathLength(Vector3[] pathPoints)
        {
            // Approximates arc length with Length * 20 equal steps in t, which for 53 points is
            // 1060 chords. This is coarser than the sampling in ParameterizeCPs, so the two
            // lengths can differ slightly.
            float pathLength = 0.0f;
            Vector3[] pts = pathPoints;
            Vector3 previous = Interp(pts, 0);
            int SmoothAmount = pathPoints.Length * 20;
            for (int i = 1; i <= SmoothAmount; i++)
            {
                float pm = (float)i / SmoothAmount;
                Vector3 currPt = Interp(pts, pm);
                pathLength += Vector3.Distance(previous, currPt);
                previous = currPt;
            }
            return pathLength;
        }

        //获得插值
        private Vector3 Interp(Vector3[] pts, float t)
        {
            // Evaluates Catmull-Rom over the whole array: t from 0 to 1 spans Length - 3 segments,
            // each using four consecutive points. Values between 1 and 2 continue the last segment
            // with u above 1, extrapolating past the last real point; negatives clamp to 0.
            t = Mathf.Clamp(t, 0.0f, 2f);
            int numSections = pts.Length - 3;
            // Example with 53 points: 50 segments. t = 0.5 gives currPt 25 and u 0, returning
            // pts[26]; t = 1 is capped to segment 49 with u = 1, returning pts[51], the last real
            // point.
            int currPt = Mathf.Min(Mathf.FloorToInt(t * (float)numSections), numSections - 1);
            float u = t * (float)numSections - (float)currPt;

            Vector3 a = pts[currPt];
            Vector3 b = pts[currPt + 1];
            Vector3 c = pts[currPt + 2];
            Vector3 d = pts[currPt + 3];

            // Uniform Catmull-Rom polynomial; at u = 0 it returns b and at u = 1 it returns c, so
            // the curve passes through every interior point.
            return .5f * (
                (-a + 3f * b - 3f * c + d) * (u * u * u)
                + (2f * a - 5f * b + 4f * c - d) * (u * u)
                + (-a + c) * u
                + 2f * b
            );
        }

        //重新排列CP节点，让 Tween可以按照节点的顺序进行运动。
        //Sorts the checkpoint CP objects by name.
        private Transform[] SortCPsbyName(Transform[] CPs, int startIndex, int endIndex)
        {
            //创建列表用到了所包含 Node 对象
            //create name array for tranform CP object, this arrary will be used to sorted;
            var tempNames = new System.Collections.Generic.List<string>();

            //创建用于传输的数组，仅包含CP节点
            var tempArrayCP = new Transform[endIndex - startIndex];
            var index = 0;

            //从CheckPoints节点中获得有效的CP节点数组
            for (int i = startIndex; i < endIndex; i++)
            {
                tempArrayCP[index] = CPs[i];
                index++;
            }

            //添加CP节点的名字到namelist
            //add node name from arry to tempNames list
            foreach (var node in tempArrayCP)
            {
                var t = node;
                tempNames.Add(t.name);
            }

            //列表排序
            tempNames.Sort();

            //调整原始数组顺序
            index = startIndex;
            // Rebuilds the slice in sorted order by looking up each name. With duplicate names
            // every match resolves to the first transform of that name, so later ones drop out of
            // the result.
            foreach (var s in tempNames)
            {
                foreach (var n in tempArrayCP)
                {
                    var t = n;
                    if (t.name == s)
                    {
                        CPs[index] = t;
                        break;
                    }
                }
                index++;
            }
            // Writes into and returns the same array passed in; entries outside
            // startIndex..endIndex are untouched.
            return CPs;
        }


        /// <summary>
        /// Resets per-run state and builds temp_CPPositions by shifting x and y by this object's
        /// position. Every z is replaced with the given value, which flattens the path into one z
        /// plane.
        /// </summary>
        public void InitMoveLine(float z)
        {
            this.isEnd = false;
            this.currentPercent = 0.0f;
            this.currentDir = Vector3.zero;
            this.currentAngle = 0.0f;
            this.MidPointVector3 = Vector3.zero;

            this.temp_CPPositions = new Vector3[this.Parameterized_CPPositions.Length];
            for (int i = 0; i < this.Parameterized_CPPositions.Length; i++)
            {
                this.temp_CPPositions[i].x = this.Parameterized_CPPositions[i].x + this.transform.position.x;
                this.temp_CPPositions[i].y = this.Parameterized_CPPositions[i].y + this.transform.position.y;
                this.temp_CPPositions[i].z = z;
            }
        }

        /// <summary>
        /// Alternative set-up that keeps x and shifts y and z by the position from GetFuBenPos. It
        /// records that z as the start that SetNextMidPointandRotation subtracts. Unlike
        /// InitMoveLine it leaves currentPercent, the stored point and the angle as they were.
        /// </summary>
        public void SetCurrentCameraPatchCPs()
        {
            this.isEnd = false;
            this.fCurrentPos_z = InGameScript.GetInstance().GetFuBenPos().z;

            this.temp_CPPositions = new Vector3[this.Parameterized_CPPositions.Length];
            for (int i = 0; i < this.Parameterized_CPPositions.Length; i++)
            {
                this.temp_CPPositions[i] = this.Parameterized_CPPositions[i];

                this.temp_CPPositions[i].z = InGameScript.GetInstance().GetFuBenPos().z + this.temp_CPPositions[i].z;
                this.temp_CPPositions[i].y = InGameScript.GetInstance().GetFuBenPos().y + this.temp_CPPositions[i].y;
            }
        }

        /// <summary>
        /// Converts a camera z into a spline parameter: with start z 100, fPathLength 200 and
        /// cameraPos 150 the parameter is 0.25. Reaching 1 sets isEnd and leaves the last point and
        /// angle unchanged.
        /// </summary>
        public void SetNextMidPointandRotation(float cameraPos)
        {
            this.currentPercent = (cameraPos - this.fCurrentPos_z) / this.fPathLength;

            if (this.currentPercent >= 1.0f)
            {
                isEnd = true;
                this.currentPercent = 0.0f;
            }
            else
            {
                this.MidPointVector3 =
                    this.Interp(this.temp_CPPositions, this.currentPercent);

                // Heading comes from a central difference of ±0.001 around the point; near t = 0
                // the lower sample clamps to 0, so the difference becomes one-sided.
                Vector3 p1 = this.Interp(this.temp_CPPositions, this.currentPercent + 0.001f);
                Vector3 p2 = this.Interp(this.temp_CPPositions, this.currentPercent - 0.001f);
                this.currentDir = p1 - p2;

                this.currentAngle = this.PosAngleofVector(this.currentDir);
                // Maps the 0..360 result to -180..180 so small turns either way stay near zero.
                if (this.currentAngle > 180.0f)
                    this.currentAngle -= 360.0f;
            }
        }

        public bool GetEndStatus()
        {
            return this.isEnd;
        }

        public Vector3 GetMidPointVector3()
        {
            return this.MidPointVector3;
        }

        public float GetCurrentAngle()
        {
            return this.currentAngle;
        }

        private float PosAngleofVector(Vector3 InputVector)
        {
            // Yaw in the XZ plane measured from +z toward +x: Atan2(x, z) gives radians, and
            // multiplying by 57.3 makes it read as degrees. (1,0,0) gives about 90 and (0,0,-1)
            // about 180; negative results are moved into 0..360.
            float xzAngle = (float)(57.3 * Mathf.Atan2((float)InputVector.x, (float)InputVector.z));

            if (xzAngle < 0.0f)
            {
                xzAngle += 360.0f;
            }

            return xzAngle;
        }
    }
}

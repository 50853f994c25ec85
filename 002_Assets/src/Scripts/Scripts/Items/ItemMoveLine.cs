/*
 * Moves an obstacle along a Catmull-Rom curve through the children of checkPoints. SetCPValues
 * orders those children by name in reverse, adds phantom end points and resamples the curve about
 * one unit apart into Parameterized_CPPositions. InitMoveLine copies that path onto one z plane,
 * offset by the object's x and y. Each unpaused DoUpdate near the player advances a 0 to 1
 * progress value, places the object on the curve and turns it along the tangent until progress
 * reaches 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace lanrivio
{
    public class ItemMoveLine : ItemObstruction
    {
        /// <summary>
        /// ParameterizeCPs stores arrayCount - 2 samples and the phantom padding adds two, so 53
        /// yields 53 points and 50 curve sections.
        /// </summary>
        public int arrayCount = 53;
        public Vector3[] Parameterized_CPPositions;
        public Transform checkPoints;
        public Vector3[] temp_CPPositions;
        float currentPercent = 0;//player position percent
        Vector3 currentDir = Vector3.zero;//player direction;
        float currentAngle = 0;//player rotation;
        Vector3 MidPointVector3 = Vector3.zero;
        bool isEnd = false;
        bool bMove = true;

        public void SetCPValues()
        {
            SetCurrentPatchCPs();
        }

        void SetCurrentPatchCPs()
        {
            //The split of code is just for clarity
            int index = 0;
            foreach (Transform child in checkPoints) { index++; }
            int checkPointsCount = index; index = 0;
            Transform[] listTransforms = new Transform[checkPointsCount];
            Vector3[] CPPositions = new Vector3[checkPointsCount];
            index = 0;
            foreach (Transform child in checkPoints)
            {
                listTransforms[index] = child;
                index++;
            }

            listTransforms = SortCPsbyName(listTransforms, 0, checkPointsCount);

            //Assign the reverse order to path if you want it to  
            //go through in the correct way
            index = 0;
            for (int i = 0; i < checkPointsCount; i++)
            {
                // Filled back to front: children named A, B, C give the path C, B, A.
                CPPositions[i] = listTransforms[checkPointsCount - i - 1].position;
            }


            Parameterized_CPPositions = new Vector3[arrayCount];
            // Pads mirrored phantom ends so Interp can reach the first and last real sections; the
            // next line resamples and pads again.
            Parameterized_CPPositions = PathControlPointGenerator(CPPositions);
            Parameterized_CPPositions = ParameterizeCPs(Parameterized_CPPositions);
        }

        //Here we should parameterize the CPs so we handle them according to the real world distance not the anchor points
        //in this way we would reach constant speed along the whole path
        Vector3[] ParameterizeCPs(Vector3[] pts)
        {
            // Distance walked since the last stored sample; it resets on each store, so samples
            // land about distanceSampler (1 unit) apart.
            float totalLength = 0;
            float distanceSampler = 1;
            Vector3 lastPosition = pts[1];
            Vector3 _position = lastPosition;
            Vector3[] arrayVaules = new Vector3[arrayCount - 2];
            int index = 0;

            arrayVaules[index] = pts[1];
            index++;

            for (float t = 0f; t <= 1f; t += 0.000001f)
            {
                _position = Interp(pts, t);
                totalLength += Vector3.Distance(_position, lastPosition);
                // Stores samples only up to index arrayCount - 4, keeping the last slot for the
                // final real waypoint.
                if (totalLength >= distanceSampler && index < arrayCount - 3)
                {
                    arrayVaules[index] = _position;
                    totalLength = 0;
                    index++;
                }
                lastPosition = _position;
            }
            arrayVaules[arrayCount - 3] = pts[pts.Length - 2];

            arrayVaules = PathControlPointGenerator(arrayVaules);

            return arrayVaules;
        }


        //Calculate the other control points so the we get an interpolated path through all waypoints
        Vector3[] PathControlPointGenerator(Vector3[] path)
        {
            Vector3[] pathResult;
            int offset = 2;
            pathResult = new Vector3[path.Length + offset];
            Array.Copy(path, 0, pathResult, 1, path.Length);

            // The phantom start is 2*P1 - P2, which makes the curve's tangent at P1 point straight
            // at P2; the end is mirrored the same way.
            pathResult[0] = pathResult[1] + (pathResult[1] - pathResult[2]);
            pathResult[pathResult.Length - 1] = pathResult[pathResult.Length - 2] + (pathResult[pathResult.Length - 2] - pathResult[pathResult.Length - 3]);

            //Make first point equals last to have a closed loop if both connect seamlessly
            if (pathResult[1] == pathResult[pathResult.Length - 2])
            {
                // Equal ends make a loop: for A, B, C, A the phantoms become C and B, so the
                // tangent matches at the joint.
                Vector3[] newArray = new Vector3[pathResult.Length];
                Array.Copy(pathResult, newArray, pathResult.Length);
                newArray[0] = newArray[newArray.Length - 3];
                newArray[newArray.Length - 1] = newArray[2];
                pathResult = new Vector3[newArray.Length];
                Array.Copy(newArray, pathResult, newArray.Length);
            }

            return pathResult;
        }

        //Returns a known position from the Catmull-Rom spline path based on the parameter t
        Vector3 Interp(Vector3[] pts, float t)
        {
            //Clamp t
            t = Mathf.Clamp(t, 0, 2f);

            //t parameter is split between the anchor points such that the more points, the more time is spent between the curve
            int numSections = pts.Length - 3;
            // With 53 points there are 50 sections: t = 0.51 gives section 25 with u = 0.5, and
            // the Min keeps t = 1 in section 49 with u = 1, which returns pts[51].
            int currPt = Mathf.Min(Mathf.FloorToInt(t * (float)numSections), numSections - 1);

            //with u (0-1) as the target in the current curve
            float u = t * (float)numSections - (float)currPt;

            //start and end
            Vector3 a = pts[currPt];
            Vector3 b = pts[currPt + 1];

            //with tangents
            Vector3 c = pts[currPt + 2];
            Vector3 d = pts[currPt + 3];

            //Catmull formula
            return .5f * (
                (-a + 3f * b - 3f * c + d) * (u * u * u)
                + (2f * a - 5f * b + 4f * c - d) * (u * u)
                + (-a + c) * u
                + 2f * b
            );
        }


        //sort
        Transform[] SortCPsbyName(Transform[] CPs, int startIndex, int endIndex)
        {
            List<string> listNames = new List<string>();
            Transform[] listStorageTransforms = new Transform[endIndex - startIndex];

            int index0 = 0;
            int index1 = 0;
            for (index1 = startIndex; index1 < endIndex; index1++)
            {
                listStorageTransforms[index0] = CPs[index1];
                index0++;
            }

            foreach (Transform _transform in listStorageTransforms)
            {
                Transform temp0 = _transform;
                listNames.Add(temp0.name);
            }
            // Default string order, so "CP10" sorts before "CP2".
            listNames.Sort();

            // Writes the transforms back into CPs in name order; the input array is changed in
            // place and returned.
            for (index1 = startIndex; index1 < endIndex; index1++)
            {
                foreach (Transform child in listStorageTransforms)
                {
                    Transform temp0 = child;
                    if (temp0.name == listNames[index1 - startIndex])
                    {
                        CPs[index1] = temp0;
                        break;
                    }
                }
            }
            return CPs;
        }

        /// <summary>
        /// Needs Parameterized_CPPositions already filled by SetCPValues; each point gains this
        /// object's x and y, and every z becomes the given value.
        /// </summary>
        public void InitMoveLine(float z)
        {
            isEnd = false;
            currentPercent = 0;
            currentDir = Vector3.zero;
            currentAngle = 0;
            MidPointVector3 = Vector3.zero;
            temp_CPPositions = new Vector3[Parameterized_CPPositions.Length];
            for (int i = 0; i < Parameterized_CPPositions.Length; i++)
            {
                temp_CPPositions[i].x = Parameterized_CPPositions[i].x + transform.position.x;
                temp_CPPositions[i].y = Parameterized_CPPositions[i].y + transform.position.y;
                temp_CPPositions[i].z = z;
            }
        }

        public void SetNextMidPointandRotation()
        {
            // A real speed of 0.2 adds 0.02 per call, so the run ends after 50 calls.
            currentPercent += PlayerController.GetInstance().GetRealSpeed() * 0.1f;

            // Position and angle keep their last values, so the object rests at the end point.
            if (currentPercent >= 1)
            {
                isEnd = true;
                currentPercent = 0;
            }
            else
            {
                MidPointVector3 = Interp(temp_CPPositions, currentPercent);
                // Central difference for the heading; at progress 0 the lower sample is clamped to
                // t = 0 by Interp.
                Vector3 tempPosition1 = Interp(temp_CPPositions, currentPercent + 0.001f);
                Vector3 tempPosition2 = Interp(temp_CPPositions, currentPercent - 0.001f);
                currentDir = tempPosition1 - tempPosition2;
                currentAngle = PosAngleofVector(currentDir);
                if (currentAngle > 180)
                    currentAngle -= 360;
            }
        }

        public bool GetEndStatus()
        {
            return isEnd;
        }

        public Vector3 GetMidPointVector3()
        {
            return MidPointVector3;
        }

        public float GetCurrentAngle()
        {
            return currentAngle;
        }

        float PosAngleofVector(Vector3 InputVector)
        {
            float fResult;
            // Angle from +y toward +x, with 57.3 converting radians to degrees: (1, 0) gives about
            // 90 and (0, -1) about 180.
            fResult = 57.3f * Mathf.Atan2(InputVector.x, InputVector.y);

            if (fResult < 0)
                fResult += 360;

            return fResult;
        }

        public override void DoOnEnable()
        {
            base.DoOnEnable();

            bMove = true;
            // The path is captured before the offset below moves the object, so the offset does
            // not shift the curve.
            InitMoveLine(transform.position.z);
            transform.position += new Vector3(10, -100, 0);
        }

        public override void DoUpdate()
        {
            base.DoUpdate();
            // Runs only while the object is less than 20 units ahead of the player on z.
            if (this.transform.position.z < tPlayerPosition.z + 20)
            {
                if (bMove)
                {
                    // Frozen only while paused with HP above zero.
                    if (bPause && !bHPZero)
                    {
                        //do nothing
                    }
                    else
                    {
                        SetNextMidPointandRotation();
                        transform.position = GetMidPointVector3();
                        // The z rotation is 180 minus the heading, so the object turns along the
                        // curve.
                        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 180 - GetCurrentAngle());
                        if (GetEndStatus())
                        {
                            bMove = false;
                        }
                    }
                }
            }
        }
        public override void DoOnDisable()
        {
            base.DoOnDisable();

            // Lets a reused object move again after it has reached the end.
            bMove = true;
        }
    }
}

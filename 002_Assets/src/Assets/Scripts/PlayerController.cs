/*
 * Moves a runner character along a checkpoint path one physics step at a time, and turns swipe
 * input into lane changes, jumps, ducks and dives. Update handles pause, runs the death sequence
 * and reads swipes into one-shot flags such as bJump1Flag. FixedUpdate first calls SetTransform,
 * which advances path distance, raycasts for ground and walls, and sets height from a jump curve
 * or from the ground; it then turns pending flags into active jumps and picks a camera state. Each
 * jump shares three booleans: its Flag requests a start, bInJumpN marks it running and bInJumpNAir
 * lets its curve drive height, and a landing clears them. Start caches the other controllers'
 * singletons, so most methods need it to have run first; Revive searches the level for a ground
 * point and eases the hero there in a coroutine, while GuideRevive backs the hero up along its
 * lane.
 */
using UnityEngine;
using System.Collections;

namespace lanrivio
{
    /// <summary>
    /// 角色动作控制
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake and returned by GetInstance, so other scripts reach the controller without
        /// holding a reference; if two instances awake, the later one is returned.
        /// </summary>
        static PlayerController _instance;
        #region every object

        /// <summary>
        /// Supplies the path: SetTransform asks it to advance fCurrentDistanceOnPath by realSpeed
        /// each step, and CalculateHorizontalPosition offsets its current midpoint sideways to
        /// place the hero in a lane.
        /// </summary>
        public CheckPointsMain hCheckPointsMain;

        /// <summary>
        /// Filled from each controller's GetInstance in Start; Update, FixedUpdate and SetTransform
        /// use these directly, so Start must run before them.
        /// </summary>
        CameraController cameraController = null;
        InGameScript inGameScript = null;
        EffectController effectController = null;
        SkillController skillController = null;
        MapController mapController = null;
        SwipeControls swipeControls = null;
        PlayerSession playerSession;

        #endregion

        #region Transform
        //hero
        public Transform tPlayer = null;
        /// <summary>
        /// Child transform that carries pitch on slopes, yaw during start-map jumps, path angles in
        /// XiaGu and the pull toward the camera in CollisionLate; its world y also becomes the y of
        /// the lane position.
        /// </summary>
        public Transform tPlayerRotation = null;
        public Transform tParent = null;
        // hero front
        public Transform tFrontCollider = null;
        // hero shadow
        public Transform tBlobShadowPlane = null;
        /// <summary>
        /// Tilted by the same three angle setters as tPlayerRotation, using its own effect angles,
        /// so its pitch changes together with the hero's.
        /// </summary>
        public Transform tEffectController = null;
        #endregion

        #region animator
        // hero
        AnimatorController animPlayer = null;
        /// <summary>
        /// Animator whose transform position is added to the hero's step start position while
        /// bInStep is set; its speed is set to 0 while paused and back to 1 afterwards.
        /// </summary>
        public Animator animStep;
        /// <summary>
        /// Parameter hash for the isStep bool, computed at the end of Start.
        /// </summary>
        int isStep;
        #endregion

        // finish step and step again flag
        bool bInStep = false;
        // the mark for step animation playing pause
        bool bAnimStepStop = false;
        /// <summary>
        /// Hero position captured when a step begins, with x forced to 0; SetTransform adds the
        /// step animator's offset to it every step.
        /// </summary>
        Vector3 startStepHeroPos;

        /// <summary>
        /// Hero position recorded in Start and restored by ReStart.
        /// </summary>
        [HideInInspector]
        public Vector3 defaultPlayerPos;
        /// <summary>
        /// Initial local position of the shadow plane, captured in Start and written back by
        /// InitRestartParameter.
        /// </summary>
        Vector3 shadowStartPos;

        /// <summary>
        /// Path distance this jump has covered since it began; it is the z fed to the jump's curve
        /// and is reset to 0 when the jump starts.
        /// </summary>
        float fCurrentJump1DistanceOnPath = 0.0f;
        float fCurrentJump2DistanceOnPath = 0.0f;
        float fCurrentJump3DistanceOnPath = 0.0f;

        /// <summary>
        /// While set, SetTransform pins the hero to the path midpoint plus a sideways swipe offset
        /// instead of a lane, pit checks and ground snapping are skipped, and the camera gets state
        /// 5.
        /// </summary>
        private bool bInXiaGu = false;
        /// <summary>
        /// While set, SetSpeed is ignored, the Jump3 start-map steps drive x and yaw, and the
        /// camera gets state 6.
        /// </summary>
        private bool bInStartMap = false;
        private bool bInRun = false;
        /// <summary>
        /// Pitch angles in degrees applied by SetPlayerShangPoAngle_X and SetPlayerXiaPoAngle_X to
        /// the hero and to the effect transform.
        /// </summary>
        public float fShangPoAngle_X = 0.0f;
        public float fShangPoEffectAngle_X = 0.0f;
        public float fXiaPoAngle_X = 0.0f;
        public float fXiaPoEffectAngle_X = 0.0f;
        /// <summary>
        /// Y of the last ground hit under the hero, or -5 when the downward ray hits nothing;
        /// landings clamp to it and grounded running snaps to it.
        /// </summary>
        private float fContactPointY = 0.0f;
        /// <summary>
        /// Contact height from the previous step; a drop of more than 0.2 below it marks
        /// bLeavePlatform.
        /// </summary>
        private float fPreContactPointY = 0.0f;
        private float fPreShadowContactPointY = 0.0f;
        /// <summary>
        /// Set when the ground under the hero drops suddenly; FixedUpdate then starts Jump4 if
        /// nothing else is airborne, and any landing clears it.
        /// </summary>
        private bool bLeavePlatform = false;
        private bool bGroundhit = false;
        private bool bWallhit = false;
        private float fWallhit_X = 0.0f;
        private float fHorizontalDistance = 0.0f;
        private float fCurrentDistanceOnPath = 0.0f;
        /// <summary>
        /// Time.time when the death animation began, with 0 meaning not started; DeathScene reports
        /// completion once iDeathAnimEndTime seconds have passed. The end time starts at 0.5 but
        /// InitRestartParameter sets it to 1.0.
        /// </summary>
        private float iDeathAnimStartTime = 0.0f;
        private float iDeathAnimEndTime = 0.5f;
        /// <summary>
        /// Cleared by DeathScene; while false, Update skips swipe handling and SetTransform stops
        /// copying the target lane into iStrafeDirection.
        /// </summary>
        private bool bControlsEnabled = true;
        private bool bInAwardMoment = false;
        /// <summary>
        /// Marks a swipe buffered in directionQueue while a jump or duck is in progress;
        /// SwipeMovementControl retries it each frame, but only while bAllowJump2 is set.
        /// </summary>
        private bool bDirectionQueueFlag = false;
        private bool bInDuck = false;
        /// <summary>
        /// Requested by a downward swipe in mid-air; the next airborne step replaces the jump curve
        /// with a straight fall until the ground is reached.
        /// </summary>
        private bool bDiveFlag = false;
        /// <summary>
        /// Target lane index, changed by one per left or right swipe; iLastLanePosition keeps the
        /// value before the last swipe so CollisionWall can step back, and iStrafeDirection is the
        /// copy SetTransform steers toward.
        /// </summary>
        private int iLanePosition = 0;
        private int iLastLanePosition = 0;
        private int iStrafeDirection = 0;
        /// <summary>
        /// Base forward advance along the path per physics step; SetSpeed changes it directly or
        /// through LerpSpeed.
        /// </summary>
        private float speed = (float)0.15f;
        /// <summary>
        /// Last speed requested through the setters; Revive and GuideRevive restore speed from it,
        /// and SetBInWaterEnd saves it before forcing the water-end speed.
        /// </summary>
        private float reviveSpeed = (float)0.15f;
        /// <summary>
        /// Speed plus the AddSpeed bonus, recomputed in SetTransform; it selects the jump curves
        /// and is returned by GetRealSpeed.
        /// </summary>
        private float realSpeed = 0.0f;
        /// <summary>
        /// Layer recorded by SetCollisionLayer; 13 makes DeathScene play ColliderCamera and
        /// CollisionLate pull the hero toward the camera.
        /// </summary>
        private int iCollisionLayer = 0;
        /// <summary>
        /// bFallPitFlag is raised by SetTransform on the first step with no ground and no jump;
        /// FixedUpdate turns it into bFallPit, which stops ground snapping and lets SetFallPitHight
        /// lower the hero.
        /// </summary>
        private bool bFallPit = false;
        private bool bFallPitFlag = false;
        /// <summary>
        /// Marks a hero model that ReStart must destroy.
        /// </summary>
        private bool bSceneGuideHero = false;
        SwipeDirection directionQueue;
        SwipeDirection direction;
        /// <summary>
        /// Starting any jump clears the running and Air flags of the other jumps, so normally only
        /// one curve drives height.
        /// </summary>
        private bool bJump1Flag = false;
        private bool bInJump1 = false;
        private bool bInJump1Air = false;
        /// <summary>
        /// bAllowJump2 gates both the queued-swipe handling and the trigger check in
        /// SetJump1NextMidPoint; bJump2Trigger turns true once Jump1 has carried the hero off the
        /// ground or more than 0.2 above it.
        /// </summary>
        private bool bAllowJump2 = false;
        private bool bJump2Trigger = false;
        private bool bJump2Flag = false;
        private bool bInJump2 = false;
        private bool bInJump2Air = false;
        private bool bJump3Flag = false;
        private bool bInJump3 = false;
        private bool bInJump3Air = false;
        private bool bJump4Flag = false;
        private bool bInJump4 = false;
        private bool bInJump4Air = false;
        /// <summary>
        /// Water slope states set from outside; they choose the water curves for Jump1 and Jump2,
        /// and the up-slope state also tilts the shadow.
        /// </summary>
        private bool bInWaterShangPo = false;
        private bool bInWaterXiaPo = false;
        /// <summary>
        /// Set by SetBInWaterEnd, which forces a Jump1 on the water-end curve; the landing of any
        /// jump clears it and restores the saved speed.
        /// </summary>
        private bool bInWaterEnd = false;
        private float fInWaterEndBeforeSpeed = 0;
        public float fWaterEndHeroSpeed = 0f;
        /// <summary>
        /// While set, FixedUpdate skips SetTransform entirely, so the hero neither advances nor
        /// raycasts for ground.
        /// </summary>
        private bool bStop = false;
        private int runTimes = 0;
        private bool bStopSkill = false;
        /// <summary>
        /// Result of IsInAir, taken each FixedUpdate after movement and before the jump flags are
        /// processed.
        /// </summary>
        private bool bInAir;
        /// <summary>
        /// While set, FixedUpdate returns at once, leaving GuideReviveIEnum to move the hero.
        /// </summary>
        private bool bInGuideRevive = false;
        /// <summary>
        /// Height above the hero's feet where the ground ray starts; SetTransform sets it to
        /// realSpeed + 0.2, or 1.0 during the award moment.
        /// </summary>
        private float fRayHight = 0.2f;
        /// <summary>
        /// Downward speed in units per second used by SetFallPitHight; it is not increased over
        /// time, so a pit fall runs at constant speed.
        /// </summary>
        private float fFallAcceleration = 10.0f;
        // the fallpit's hight
        private float fFallHight = 0.0f;
        /// <summary>
        /// Lets SetFallPitHight request one camera shake per pit fall, when the floor of -5 is
        /// reached.
        /// </summary>
        private bool bAllowCameraShake = false;
        /// <summary>
        /// Jump4 integrates velocity: fJump4Velocity starts at fJump4VelocityDefault, drops by
        /// fJump4Acceleration per second and is clamped between minus twice fJump4Push and
        /// fJump4Push, and fJump4AirHight accumulates it.
        /// </summary>
        private float fJump4Push = 0.0f;
        private float fJump4PushDefaultValue = (float)4.5f;
        private float fJump4AirHight = 0.0f;
        private float fJump4Velocity = 0.0f;
        private float fJump4VelocityDefault = 0.0f;
        private float fJump4Acceleration = 0.0f;
        private float fJump4AccelerationDefault = 15.0f;
        bool bJump4HightPoint = false;
        /// <summary>
        /// Shadow tilt and offsets chosen by SetShadow from the change in contact height and the
        /// water up-slope flag.
        /// </summary>
        private float fShadowAngle = 0.0f;
        private float fShadowPos_Y = 0.02f;
        private float fShadowPos_Z = 0.0f;
        bool bStartWuDi = false;
        /// <summary>
        /// Extra speed returned by AddSpeed: it eases up during the award moment and back down
        /// afterwards.
        /// </summary>
        float fBeforeSpeed = 0.0f;
        bool bInWuDi = false;
        /// <summary>
        /// Target that LerpSpeed eases speed toward while bLerpSpeed is set.
        /// </summary>
        private bool bLerpSpeed = false;
        private float fLerpSpeed = 0.0f;
        /// <summary>
        /// Fall velocity of a Jump3 dive, starting at -5; SetJump3CurrentDiveHeight grows its size
        /// every step.
        /// </summary>
        private float fjump3DiveVelocity = -5f;

        /// <summary>
        /// Continuous lane coordinate that follows iStrafeDirection at fSpeedMultiplier lanes per
        /// second; one lane is 0.7 world units.
        /// </summary>
        private float fCurrentStrafePosition = 0.0f;
        private float fSpeedMultiplier = (float)10.5;
        private float duckStartTime = 0.0f;
        Transform SaveHero = null;

        #region JieLi
        private bool bJieLi = false;
        #endregion

        /// <summary>
        /// Reused hit records; hitInfo serves the ground ray, the revive point search and the
        /// revive side search.
        /// </summary>
        RaycastHit hitInfo = new RaycastHit();
        RaycastHit hitInfoWall = new RaycastHit();

        #region revive
        /// <summary>
        /// Ground point that Revive or GuideRevive brings the hero back to.
        /// </summary>
        Vector3 revivePoint = Vector3.zero;
        #endregion
        // revive use this var to Mark current point percent
        float currentPercent = 0.0f;
        // revive midpoint
        Vector3 MidPointVector3 = Vector3.zero;
        // revive control point
        public Vector3[] cPPositions;

        /// <summary>
        /// Each value selects one polynomial in JumpFormula; Jump1 and Jump2 values are chosen from
        /// realSpeed and water flags when a jump starts, Jump3 values from the code passed to
        /// Jump3. Several values share the same polynomial.
        /// </summary>
        public enum JumpConditionsEnum
        {
            //第1段跳的抛物线公式
            Jump1_Speed15,
            Jump1_Speed18,
            Jump1_Speed21,
            Jump1_waterShangPo,
            Jump1_waterXiaPo,
            Jump1_waterEnd,

            //第2段跳的抛物线公式
            Jump2_Speed15,
            Jump2_Speed18,
            Jump2_Speed21,

            //第3段跳的抛物线公式
            Jump3_Speed15_High03,
            Jump3_Speed15_High05,
            Jump3_Speed15_High08,
            Jump3_Speed15_High10,

            Jump3_Speed18_High03,
            Jump3_Speed18_High05,
            Jump3_Speed18_High08,
            Jump3_Speed18_High10,

            Jump3_Speed21_High03,
            Jump3_Speed21_High05,
            Jump3_Speed21_High08,
            Jump3_Speed21_High10,

            Jump3_StartMap_Step1,
            Jump3_StartMap_Step2,
            Jump3_StartMap_Step3,
            Jump3_StartMap_Step4,
            Jump3_StartMap_Step5
        };

        //跳跃的抛物线条件的判断参数
        JumpConditionsEnum jump1_Condition = JumpConditionsEnum.Jump1_Speed15;
        /// <summary>
        /// Chosen when each jump starts and fixed for the rest of that jump.
        /// </summary>
        JumpConditionsEnum jump2_Condition = JumpConditionsEnum.Jump2_Speed15;
        JumpConditionsEnum jump3_Condition = JumpConditionsEnum.Jump3_Speed15_High03;

        // jump1里程系数
        public float fJump1Hight_Interp = 0;
        // jump2里程系数
        public float fJump2Hight_Interp = 0;
        // jump3里程系数
        public float fJump3Hight_Interp = 0;
        // jump1 jump2 start hight
        private float fJump1AirHight = 0.0f;
        /// <summary>
        /// Hero y when Jump1 started; each airborne step places the hero at this plus
        /// fJump1Hight_Interp.
        /// </summary>
        private float fJump1StartHight = 0.0f;
        private float fJump1_CurrentPercent = 0.0f;

        // jump2 start hight
        private float fJump2AirHight = 0.0f;
        /// <summary>
        /// Hero y when Jump2 started; each airborne step places the hero at this plus
        /// fJump2Hight_Interp.
        /// </summary>
        private float fJump2StartHight = 0.0f;
        private float fJump2_CurrentPercent = 0.0f;

        // jump3 start hight
        private float fJump3AirHight = 0.0f;
        private float fJump3StartHight = 0.0f;
        /// <summary>
        /// fStartHight is the base passed to Jump3 that the Jump3 curve is added to;
        /// fStartJump3Hight is how far above that base the hero was when the jump started.
        /// </summary>
        private float fStartHight = 0.0f;
        private float fStartJump3Hight = 0.0f;
        private float fJump3_CurrentPercent = 0.0f;
        /// <summary>
        /// Stays 0 until the Jump3 curve has risen past fStartJump3Hight, then becomes 1.
        /// </summary>
        private int iBeforeJump3_Jump = 0;

        // jump4里程系数
        public float fJump4Hight_Interp = 0;
        private float fJump4_CurrentPercent = 0.0f;

        void Awake()
        {
            _instance = this;
        }

        public static PlayerController GetInstance()
        {
            return _instance;
        }
        #region AnimatorController
        public AnimatorController GetAnimPlayer()
        {
            return animPlayer;
        }
        #endregion
        #region especial set angle

        public void SetPlayerShangPoAngle_X()
        {
            // Roll and yaw are set to 0 along with the pitch.
            tPlayerRotation.localEulerAngles = new Vector3(fShangPoAngle_X, 0, 0);
            tEffectController.localEulerAngles = new Vector3(fShangPoEffectAngle_X, 0, 0);
        }

        public void SetPlayerXiaPoAngle_X()
        {
            tPlayerRotation.localEulerAngles = new Vector3(fXiaPoAngle_X, 0, 0);
            tEffectController.localEulerAngles = new Vector3(fXiaPoEffectAngle_X, 0, 0);
        }

        public void SetPlayerNormalAngle_X()
        {
            tPlayerRotation.localEulerAngles = new Vector3(0, 0, 0);
            tEffectController.localEulerAngles = new Vector3(0, 0, 0);
        }
        #endregion
        #region auto running

        #region step
        public void SetBInStep(bool b)
        {
            if (b == true)
            {
                // The step animation supplies an offset from this captured position, so the hero
                // moves relative to where the step began.
                startStepHeroPos = GetPlayerPositon();
                startStepHeroPos.x = 0.0f;
                // auto running control
                animStep.transform.position = new Vector3(0f, 0f, 0f);
                // The animator's transform is moved to the origin first so its position starts as
                // a zero offset; playbackTime 0 and the isStep pulse restart the animation.
                animStep.enabled = true;
                animStep.playbackTime = 0f;
                animStep.SetBool(isStep, true);
                // isStep is cleared 0.2 s later by ResetStep, so the bool acts as a short trigger.
                Invoke("ResetStep", 0.2f);
                animStep.transform.position = new Vector3(0, 0, 0);
            }
            bInStep = b;
        }

        public bool GetBInStep()
        {
            return bInStep;
        }

        void ResetStep()
        {
            animStep.SetBool(isStep, false);
        }
        #endregion



        // xia gu
        public bool GetBInXiaGu()
        {
            return bInXiaGu;
        }

        public void SetBInXiaGu(bool b)
        {
            // Entering clears every jump request and running state so no curve or landing code
            // runs, and plays FlyCraft now and again 0.1 s later through InvokeFlyCraft. Leaving
            // resets the hero's rotation and returns to the run animation.
            bInXiaGu = b;
            if (b == true)
            {
                bInJump1Air = false;
                bInJump2Air = false;
                bInJump3Air = false;
                bInJump4Air = false;
                bInJump1 = false;
                bInJump2 = false;
                bInJump3 = false;
                bInJump4 = false;
                bJump1Flag = false;
                bJump2Flag = false;
                bJump3Flag = false;
                bJump4Flag = false;

                animPlayer.FlyCraft();
                Invoke("InvokeFlyCraft", (float)0.1);
            }
            if (b == false)
            {
                tPlayerRotation.localEulerAngles = Vector3.zero;
                animPlayer.RunNormal();
            }
        }

        public void SetBInStartMap(bool b)
        {
            bInStartMap = b;
        }

        #endregion

        #region InRun
        public bool BInRun
        {
            get
            {
                return bInRun;
            }
            set
            {
                bInRun = value;
            }
        }
        #endregion

        public int GetILanePosition()
        {
            return iLanePosition;
        }

        public void SetILanePosition(int lane)
        {
            iLanePosition = lane;
        }

        public void SetILastLanePosition(int lane)
        {
            iLastLanePosition = lane;
        }

        public bool GetBInAwardMoment()
        {
            return bInAwardMoment;
        }

        public void SetIStrafeDirection(int i)
        {
            iStrafeDirection = i;
        }

        // scene guide hero
        public void SetSceneGuideHeroTure()
        {
            bSceneGuideHero = true;
        }

        // jump1
        public void SetBJump1Flag(bool b)
        {
            bJump1Flag = b;
        }

        // allow jump2
        public void SetBAllowJump2(bool b)
        {
            bAllowJump2 = b;
        }

        // jump2
        public void SetBJump2Flag(bool b)
        {
            bJump2Flag = b;
        }

        // wheater Jump2Air
        public bool BInJump2Air()
        {
            return bInJump2Air;
        }

        #region InWaterEnd
        public void SetBInWaterEnd(bool b)
        {
            bInWaterEnd = b;
            if (b == true)
            {
                // reviveSpeed holds the last requested speed, which SetBInWaterEnd(false) restores
                // when the jump lands.
                fInWaterEndBeforeSpeed = reviveSpeed;
                SetSpeed(fWaterEndHeroSpeed);
                bInJump1Air = false;
                bInJump2Air = false;
                bInJump3Air = false;
                bInJump4Air = false;

                bInJump1 = false;
                bInJump2 = false;
                bInJump3 = false;
                bInJump4 = false;

                bJump1Flag = false;
                bJump2Flag = false;
                bJump3Flag = false;
                bJump4Flag = false;

                // After every jump is cleared, Jump1 is requested; because bInWaterEnd is now set,
                // FixedUpdate gives it the Jump1_waterEnd curve unless a water slope flag
                // overrides it.
                bJump1Flag = true;
                Invoke("InvokeFlyCraft", (float)0.1);
            }
            if (b == false)
            {
                // Called from the landing code of every jump, so the forced speed lasts until the
                // next landing.
                SetSpeed(fInWaterEndBeforeSpeed);
                CameraController.GetInstance().SetBWater_End(false);
                animPlayer.RunNormal();
            }
        }
        #endregion

        #region InWaterShangPo
        public void SetBInWaterShangPo(bool b)
        {
            bInWaterShangPo = b;
        }

        public bool GetBInWaterShangPo()
        {
            return bInWaterShangPo;
        }
        #endregion

        #region InWaterXiaPo
        public void SetBInWaterXiaPo(bool b)
        {
            bInWaterXiaPo = b;
        }

        public bool GetBInWaterXiaPo()
        {
            return bInWaterXiaPo;
        }
        #endregion

        #region Stop
        public void SetBStop(bool b)
        {
            bStop = b;
        }

        public bool GetBStop()
        {
            return bStop;
        }
        #endregion

        #region speed

        /// <summary>
        /// Speed thresholds: realSpeed above fSpeedLv1 selects the Speed18 curves and above
        /// fSpeedLv2 the Speed21 curves for Jump1 and Jump2, so 0.19 gives Jump1_Speed21; fSpeedLv1
        /// is also the reset speed.
        /// </summary>
        private static float fSpeedLv1 = 0.15f;
        private static float fSpeedLv2 = 0.18f;
        private static float fSpeedLv3 = 0.21f;

        public void SetSpeed(float _speed)
        {
            // Outside the start map, a change bigger than 0.02 is eased in by LerpSpeed and a
            // smaller one applies at once: from 0.15, SetSpeed(0.21) starts a lerp while
            // SetSpeed(0.16) sets speed immediately.
            if (!bInStartMap)
            {

                reviveSpeed = _speed;
                if (Mathf.Abs(speed - _speed) > 0.02)
                {
                    bLerpSpeed = true;
                    fLerpSpeed = _speed;
                }
                else
                {
                    speed = _speed;
                }
            }
        }

        public void SetSpeedNotLerp(float _speed)
        {
            // Sets the current and the remembered speed at once, with no lerp.
            reviveSpeed = _speed;
            speed = _speed;
        }

        public void SetSpeedBInStartMap(float _speed)
        {
            // Same rule as SetSpeed without the start-map guard, so it still works while
            // bInStartMap is set; the Step5 landing uses it.
            reviveSpeed = _speed;
            if (Mathf.Abs(speed - _speed) > 0.02)
            {
                bLerpSpeed = true;
                fLerpSpeed = _speed;
            }
            else
            {
                speed = _speed;
            }
        }

        public float GetRealSpeed()
        {
            return realSpeed;
        }
        #endregion

        // get the Jump3 start contactPoint Y
        public float GetContactPointY()
        {
            return fContactPointY;
        }

        public void SetCollisionLayer(int layer)
        {
            iCollisionLayer = layer;
        }

        public void SetControlsEnabled(bool b)
        {
            bControlsEnabled = b;
        }

        #region wallhit

        public bool GetWallHit()
        {
            return bWallhit;
        }

        public float GetWallHit_X()
        {
            return fWallhit_X;
        }

        #endregion

        public void ResSetPreContactPointY(float y)
        {
            // Subtracts y from the previous contact height and from the base heights that Jump1,
            // Jump2, Jump3 and Jump4 build on, so they stay comparable with new raycast heights
            // after a vertical change of y; fPreShadowContactPointY and fJump3StartHight are left
            // as they are.
            fPreContactPointY -= y;
            fJump1StartHight -= y;
            fJump2StartHight -= y;
            fStartHight -= y;
            fJump4AirHight -= y;
        }

        void Start()
        {
            // Caches the controllers and starting positions, then runs InitParameter, which
            // already needs tPlayerRotation and tEffectController to be assigned.
            tPlayer = transform;
            fCurrentDistanceOnPath = 0.0f;
            cameraController = CameraController.GetInstance();
            inGameScript = InGameScript.GetInstance();
            skillController = SkillController.GetInstance();
            mapController = MapController.GetInstance();
            playerSession = PlayerSession.GetInstance();
            effectController = EffectController.GetInstance();
            swipeControls = SwipeControls.GetInstance();
            defaultPlayerPos = transform.position;
            shadowStartPos = tBlobShadowPlane.localPosition;
            InitParameter();
            isStep = Animator.StringToHash("isStep");
        }

        // restart
        public void ReStart()
        {
            // Undoes a JieLi swap by destroying the substitute hero and reactivating the saved
            // one, destroys a scene guide hero, then resets both parameter sets and returns the
            // hero to defaultPlayerPos with no rotation.
            BInRun = false;
            if (bJieLi)
            {
                bJieLi = false;
                Destroy(animPlayer.gameObject);
                SaveHero.gameObject.SetActive(true);
                animPlayer = SaveHero.GetComponent<AnimatorController>();
            }
            if (bSceneGuideHero)
            {
                bSceneGuideHero = false;
                Destroy(animPlayer.gameObject);
            }
            InitRestartParameter();
            InitParameter();
            tPlayerRotation.localEulerAngles = Vector3.zero;
            tPlayerRotation.localPosition = Vector3.zero;
            tPlayer.position = defaultPlayerPos;
            tPlayerRotation.localEulerAngles = new Vector3(0, 0, 0);
        }

        private void InitRestartParameter()
        {
            // Resets per-run state that InitParameter leaves alone: contact heights, lanes and
            // strafe position, speed back to fSpeedLv1, the death timer, the JieLi and water
            // flags, and the shadow plane.
            fContactPointY = 0.0f;
            fPreContactPointY = 0.0f;
            fPreShadowContactPointY = 0.0f;
            bLeavePlatform = false;
            bGroundhit = false;
            bWallhit = false;
            fWallhit_X = 0.0f;
            fHorizontalDistance = 0.0f;
            fCurrentDistanceOnPath = 0.0f;
            iDeathAnimStartTime = 0.0f;
            // After a restart the death animation waits 1.0 s rather than the initial 0.5 s.
            iDeathAnimEndTime = 1.0f;

            iLanePosition = 0;
            iLastLanePosition = 0;
            bControlsEnabled = true;
            bInAwardMoment = false;
            bDirectionQueueFlag = false;
            bInDuck = false;
            bDiveFlag = false;

            iStrafeDirection = 0;

            speed = fSpeedLv1;
            reviveSpeed = fSpeedLv1;
            realSpeed = 0.0f;

            iCollisionLayer = 0;
            bFallPit = false;
            bFallPitFlag = false;
            fRayHight = (float)0.2;
            fBeforeSpeed = 0.0f;
            fCurrentStrafePosition = 0.0f;
            fSpeedMultiplier = (float)10.5;

            currentPercent = 0.0f;
            SaveHero = null;
            bJieLi = false;
            bInWuDi = false;

            tBlobShadowPlane.position = shadowStartPos;
            fPreShadowContactPointY = fContactPointY;
            tBlobShadowPlane.localEulerAngles = new Vector3(0, 0, 0);

            #region InWater
            bInWaterEnd = false;
            bInWaterShangPo = false;
            bInWaterXiaPo = false;
            #endregion
        }

        /// <summary>
        /// Inits the parameter.
        /// </summary>
        private void InitParameter()
        {
            // Clears the input queue, target lane, pit fall, speed lerp and every jump flag,
            // resets the Jump4 push and acceleration and levels the hero; Start, ReStart and
            // Revive all call it. Speed, position, strafe position and contact heights are not
            // touched.
            iStrafeDirection = 0;

            iCollisionLayer = 0;

            iDeathAnimStartTime = 0.0f;

            bGroundhit = false;
            bLeavePlatform = false;

            bDirectionQueueFlag = false;
            directionQueue = SwipeDirection.Null;
            direction = SwipeDirection.Null;

            iLanePosition = 0;

            bFallPit = false;
            bFallPitFlag = false;

            bInWuDi = false;

            #region Jump1
            bJump1Flag = false;
            bInJump1 = false;
            bInJump1Air = false;
            fJump1AirHight = 0f;
            #endregion

            #region Jump2
            bJump2Trigger = false;
            bJump2Flag = false;
            bInJump2 = false;
            bInJump2Air = false;
            fJump2AirHight = 0.0f;
            #endregion

            #region Jump3
            bJump3Flag = false;
            bInJump3 = false;
            bInJump3Air = false;
            fJump3AirHight = 0.0f;
            #endregion

            #region Jump4
            bJump4Flag = false;
            bInJump4 = false;
            bInJump4Air = false;
            fJump4Push = fJump4PushDefaultValue;
            fJump4Acceleration = fJump4AccelerationDefault;
            fJump4AirHight = 0.0f;
            #endregion

            bLerpSpeed = false;
            fLerpSpeed = 0;

            SetPlayerNormalAngle_X();

            // auto run step
            bInStep = false;

            // xiagu
            bInXiaGu = false;

            // start map
            bInGuideRevive = false;
        }

        /// <summary>
        /// Creates the player.
        /// </summary>
        /// <param name="url">Hero resource path.</param>
        public void CreatePlayer(string url)
        {
            // Loads the prefab at url from Resources, parents it under tParent with an identity
            // local transform, and makes its AnimatorController the active hero; the prefab must
            // carry an AnimatorController.
            GameObject m_game = Instantiate(Resources.Load(url)) as GameObject;
            m_game.transform.parent = tParent;
            m_game.transform.localPosition = new Vector3(0, 0, 0);
            m_game.transform.localRotation = Quaternion.identity;
            m_game.transform.localScale = Vector3.one;
            m_game.SetActive(true);
            m_game.GetComponent<AnimatorController>().enabled = true;
            animPlayer = m_game.GetComponent<AnimatorController>();
        }

        public void InitPlayer()
        {
            // Uses the first child of tParent as the hero, so tParent must have at least one child
            // with an AnimatorController.
            Transform child = tParent.GetChild(0);
            child.GetComponent<AnimatorController>().enabled = true;
            animPlayer = child.GetComponent<AnimatorController>();
        }

        public void LaunchGame()
        {
            // Falls back to the same lookup as InitPlayer when no hero was set, after logging an
            // error.
            if (animPlayer == null)
            {
                Debug.LogError("animPlayer is null");
                Transform child = tParent.GetChild(0);
                child.GetComponent<AnimatorController>().enabled = true;
                animPlayer = child.GetComponent<AnimatorController>();
            }
            animPlayer.RunNormal();
            // RunNormal is issued again through InvokeRunNormal every 0.01 s while runTimes is
            // below 10.
            Invoke("InvokeRunNormal", (float)0.01);
            BInRun = true;
        }

        void InvokeRunNormal()
        {
            runTimes++;
            animPlayer.RunNormal();
            if (runTimes < 10)
                Invoke("InvokeRunNormal", (float)0.01);
        }

        #region Update

        void Update()
        {
            // Pause zeroes the step animator's speed once and skips the rest of the frame; the
            // next unpaused frame sets speed 1 again. bAnimStepStop makes each change happen only
            // once.
            if (inGameScript.IsGamePaused())
            {
                if (bInStep && !bAnimStepStop)
                {
                    bAnimStepStop = true;
                    animStep.speed = 0;
                }
                return;
            }
            if (bInStep && bAnimStepStop)
            {
                bAnimStepStop = false;
                animStep.speed = 1;
            }


            #region every frame every way control

            if (inGameScript.IsPlayerHPZero())
            {

                // On zero HP during the guide tile the hero is revived in place; otherwise skills
                // are stopped once per death, DeathScene runs the death animation, and once it
                // reports done the frame ends before CollisionLate.
                if (playerSession.IsGuideTile)
                {
                    GuideRevive();
                    return;
                }
                if (!bStopSkill)
                {
                    bStopSkill = true;
                    skillController.StopSkill();
                }
                if (DeathScene())
                    return;
                CollisionLate();
            }
            else
            {
                bStopSkill = false;
            }

            // Swipes are read only while controls are enabled and no step animation is running.
            if (bControlsEnabled && !bInStep)
                SwipeMovementControl();
            #endregion


        }



        #endregion

        #region FixedUpdate

        void FixedUpdate()
        {
            #region update every var

            // stop way control
            if (inGameScript.IsGamePaused())
                return;

            if (bInGuideRevive)
                return;

            // On the guide tile speed is forced to 0.08 past z 100, and above z 142
            // FinishGuideTile is called and speed set to 0.15; these checks run every step and
            // override other speed settings.
            if (playerSession.IsGuideTile)
            {
                if (tPlayer.position.z > 100)
                {
                    speed = 0.08f;
                }
                if (tPlayer.position.z > 142)
                {

                    playerSession.FinishGuideTile();
                    speed = 0.15f;
                }
            }
            if (inGameScript.IsPlayerHPZero())
            {
                // Zero HP stops forward motion until a revive restores speed from reviveSpeed.
                speed = 0;
            }

            if (bLerpSpeed)
            {
                LerpSpeed();
            }

            if (!bStop)
            {
                // Movement runs before the flags below are consumed, so a jump requested now
                // starts moving the hero on the next FixedUpdate.
                SetTransform();
            }

            bInAir = IsInAir();

            //Jump4 flag
            if (bLeavePlatform && !bInAir)
            {
                // A sudden drop with nothing else airborne starts Jump4 in this same step;
                // bLeavePlatform stays set until a landing clears it.
                bJump4Flag = true;
            }
            // Flags are handled in the order Jump4, Jump3, Jump2, Jump1, each clearing the others'
            // running state, so when several are pending in one step the last one handled wins;
            // Jump1 beats Jump2, for example.
            if (bJump4Flag)
            {
                bJump4Flag = false;
                bInJump4 = true;
                bInJump4Air = true;
                fJump4Velocity = fJump4VelocityDefault;
                fJump4Acceleration = fJump4AccelerationDefault;
                // Jump4 starts from the current y with velocity at its default and cancels Jump1
                // to Jump3.
                fJump4AirHight = tPlayer.position.y;

                bInJump1Air = false;
                bInJump1 = false;
                bInJump2 = false;
                bInJump2Air = false;
                bInJump3Air = false;
                bInJump3 = false;

                fJump4_CurrentPercent = 0.0f;
                bDiveFlag = false;
                ReSetFrontColliderScale();
            }

            //Jump3 flag
            if (bJump3Flag)
            {

                // Sound is skipped in auto-run and for start-map Step4, which only holds the hero
                // on the ground.
                if (!inGameScript.bAutoRun && jump3_Condition != JumpConditionsEnum.Jump3_StartMap_Step4)
                    AudioController.Instance.PlayEffect(13000102);
                effectController.PlayJumpEffect(tPlayer.position, realSpeed);
                effectController.StopXiaHuaEffect();
                bJump3Flag = false;
                bInJump3 = true;
                bInJump3Air = true;
                fJump3AirHight = tPlayer.position.y;
                fJump3StartHight = tPlayer.position.y;
                // Height above the Jump3 base set by the caller; SetJump3NextMidPoint keeps the
                // hero at least this high until the curve rises past it.
                fStartJump3Hight = tPlayer.position.y - fStartHight;
                iBeforeJump3_Jump = 0;
                bInJump1 = false;
                bInJump1Air = false;
                bInJump2 = false;
                bInJump2Air = false;
                bInJump4 = false;
                bInJump4Air = false;

                fCurrentJump3DistanceOnPath = 0.0f;
                fJump3_CurrentPercent = 0.0f;
                bDiveFlag = false;
                if (bInStartMap)
                {

                }
                else
                {
                    // Start-map jumps play no rotate animation, and XiaGu and the award moment
                    // keep their own animation.
                    if (!bInAwardMoment && !bInXiaGu)
                        animPlayer.JumpRotate();
                }
                ReSetFrontColliderScale();
            }

            //Jump2 flag
            if (bJump2Flag && !bInWaterEnd)
            {
                if (!inGameScript.bAutoRun)
                    AudioController.Instance.PlayEffect(13000080);
                effectController.PlayJumpEffect(tPlayer.position, realSpeed);
                effectController.StopXiaHuaEffect();
                bJump2Trigger = false;
                bJump2Flag = false;
                bInJump2 = true;
                bInJump2Air = true;
                fJump2AirHight = tPlayer.position.y;
                fJump2StartHight = tPlayer.position.y;
                bInJump1Air = false;
                bInJump1 = false;
                bInJump3Air = false;
                bInJump3 = false;
                bInJump4 = false;
                bInJump4Air = false;

                fCurrentJump2DistanceOnPath = 0.0f;
                fJump2_CurrentPercent = 0.0f;
                jump2_Condition = JumpConditionsEnum.Jump2_Speed15;
                // Curve by speed, then water overrides: realSpeed 0.2 gives Jump2_Speed21, but on
                // a water up-slope Jump1_waterShangPo replaces it. Jump2 reuses the Jump1 water
                // curves.
                if (realSpeed > fSpeedLv1)
                    jump2_Condition = JumpConditionsEnum.Jump2_Speed18;
                if (realSpeed > fSpeedLv2)
                    jump2_Condition = JumpConditionsEnum.Jump2_Speed21;
                if (bInWaterXiaPo)
                {
                    jump2_Condition = JumpConditionsEnum.Jump1_waterXiaPo;
                }
                if (bInWaterShangPo)
                {
                    jump2_Condition = JumpConditionsEnum.Jump1_waterShangPo;
                }
                bDiveFlag = false;
                if (!bInAwardMoment && !bInXiaGu)
                    animPlayer.JumpRound();
            }

            //Jump1 flag
            if (bJump1Flag)
            {
                if (!inGameScript.bAutoRun)
                    AudioController.Instance.PlayEffect(13000080);
                effectController.PlayJumpEffect(tPlayer.position, realSpeed);
                effectController.StopXiaHuaEffect();
                // Every Jump1 start counts toward the jump task, including those requested by
                // SetBInWaterEnd and AwardMomentStart.
                playerSession.AddTaskCount(TaskType.TASK_JumpTimes, 1);
                bJump1Flag = false;
                bInJump1 = true;
                bInJump1Air = true;
                fJump1AirHight = tPlayer.position.y;
                fJump1StartHight = tPlayer.position.y;
                bInJump2Air = false;
                bInJump2 = false;
                bInJump3Air = false;
                bInJump3 = false;
                bInJump4 = false;
                bInJump4Air = false;

                fCurrentJump1DistanceOnPath = 0.0f;
                fJump1_CurrentPercent = 0.0f;
                // Same speed rule as Jump2; the water overrides run in the order end, down-slope,
                // up-slope, so the up-slope curve wins when several are set.
                jump1_Condition = JumpConditionsEnum.Jump1_Speed15;
                if (realSpeed > fSpeedLv1)
                    jump1_Condition = JumpConditionsEnum.Jump1_Speed18;
                if (realSpeed > fSpeedLv2)
                    jump1_Condition = JumpConditionsEnum.Jump1_Speed21;

                if (bInWaterEnd)
                {
                    jump1_Condition = JumpConditionsEnum.Jump1_waterEnd;

                }
                if (bInWaterXiaPo)
                {
                    jump1_Condition = JumpConditionsEnum.Jump1_waterXiaPo;
                }
                if (bInWaterShangPo)
                {
                    jump1_Condition = JumpConditionsEnum.Jump1_waterShangPo;
                }
                bDiveFlag = false;
                if (!bInAwardMoment && !bInXiaGu)
                    animPlayer.JumpNormal();
                ReSetFrontColliderScale();
            }

            //Fell into the pit flag
            if (bFallPitFlag)
            {
                // Records the height the pit fall starts from and allows one camera shake.
                bFallPitFlag = false;
                bFallPit = true;
                bAllowCameraShake = true;
                fFallHight = tPlayer.position.y;
            }

            #endregion

            #region set camera state

            //set camera state
            if (bInXiaGu)
            {
                // XiaGu and the start map take priority; otherwise, with no ground hit and the
                // hero either below y 0 or in Jump4, state 4 is used unless Jump1 holds the hero
                // above 0. Jump2, Jump3 or a fresh drop give state 3, and plain running state 1.
                cameraController.SetCameraState(5);
            }
            else if (bInStartMap)
            {
                cameraController.SetCameraState(6);
            }
            else
                if (!bGroundhit && (tPlayer.position.y < 0 || bInJump4Air))
            {
                if (bInJump1Air && tPlayer.position.y > 0)
                {
                    cameraController.SetCameraState(1);
                }
                else
                {
                    cameraController.SetCameraState(4);  //High jump
                }

            }
            else
                    if (bInJump2Air || bInJump3Air || bLeavePlatform)
            {
                cameraController.SetCameraState(3);
            }
            else
                cameraController.SetCameraState(1);

            #endregion
        }

        #endregion

        #region SetTransform

        void SetTransform()
        {
            if (bInStep)
            {
                // for revive need
                hCheckPointsMain.SetNextPointand(GetPlayerPositon().z);
                // While stepping, x and z come from the captured start plus the step animator's
                // offset and y from the animator alone; path distance and lanes are pinned so
                // nothing else steers the hero.
                Vector3 pos = new Vector3(startStepHeroPos.x, 0, startStepHeroPos.z) + animStep.transform.position;
                tPlayer.position = pos;
                tPlayer.position = new Vector3(Mathf.Lerp(tPlayer.position.x, pos.x, Time.deltaTime * 5), Mathf.Lerp(tPlayer.position.y, pos.y, Time.deltaTime * 5), Mathf.Lerp(tPlayer.position.z, pos.z, Time.deltaTime * 5));
                // auto fix hero rotation 
                tPlayer.localEulerAngles = animStep.transform.localEulerAngles;
                // fix the track
                fCurrentDistanceOnPath = 40;
                iLanePosition = 0;
                fCurrentStrafePosition = 0.0f;
            }
            else
            {
                // track
                if (bControlsEnabled)
                    iStrafeDirection = GetLeftRightInput();
                // realSpeed is the path advance for this step, and SetNextMidPointandRotation
                // returns the new path distance.
                realSpeed = speed + AddSpeed();
                fCurrentDistanceOnPath = hCheckPointsMain.SetNextMidPointandRotation(fCurrentDistanceOnPath, realSpeed);
                Vector3 Desired_Horinzontal_Pos = CalculateHorizontalPosition(iStrafeDirection);

                // set the hight of ray 
                if (realSpeed > 0)
                {
                    // The ray origin rises with speed, 0.35 above the feet at 0.15, so a faster
                    // step starts the ray higher above ground that rises ahead.
                    fRayHight = realSpeed + (float)0.2;
                }
                else
                {
                    fRayHight = (float)0.2;
                }
                if (bInAwardMoment)
                {
                    fRayHight = 1.0f;
                }
                // touch the wall
                bWallhit = Physics.Raycast(tPlayer.position + new Vector3(0, 0.6f, 0), Vector3.right, out hitInfoWall, 0.4f, 1 << 10);
                // Short rays 0.6 above the feet look 0.4 to the right, then to the left, on layer
                // 10; a hit records the wall x and shifts the camera 0.3 toward the side away from
                // the wall.
                if (!bWallhit)
                    bWallhit = Physics.Raycast(tPlayer.position + new Vector3(0, 0.6f, 0), Vector3.left, out hitInfoWall, 0.4f, 1 << 10);
                if (bWallhit)
                {
                    fWallhit_X = hitInfoWall.point.x;
                    // Set Camera
                    if (fWallhit_X > tPlayer.position.x)
                    {
                        cameraController.SetCamera_OffsetX(-0.3f);
                    }
                    else
                    {
                        cameraController.SetCamera_OffsetX(0.3f);
                    }
                }
                else
                {
                    cameraController.SetCamera_OffsetX(0f);
                }

                // touch the ground
                bGroundhit = Physics.Raycast(tPlayer.position + new Vector3(0, fRayHight, 0), Vector3.down, out hitInfo, 50, 1 << 9);
                // The ground ray reaches 50 units down on layer 9.
                if (bGroundhit)
                {
                    fContactPointY = hitInfo.point.y;
                    // leave the platform
                    if (Mathf.Abs(fContactPointY - fPreContactPointY) > 0.2 && fContactPointY < fPreContactPointY)
                    {
                        // A contact more than 0.2 below the previous one means the hero ran off an
                        // edge, such as 1.0 followed by 0.5; a rise never counts. The step returns
                        // before height, lane and shadow are updated, and FixedUpdate starts
                        // Jump4.
                        bLeavePlatform = true;
                        fPreContactPointY = fContactPointY;
                        return;
                    }
                    fPreContactPointY = fContactPointY;
                }
                else
                {
                    // With no ground below, contact becomes -5, so leaving any ground above -4.8
                    // counts as a drop once; the next step compares -5 with -5.
                    fContactPointY = (float)-5.0;
                    // leave the platform
                    if (Mathf.Abs(fContactPointY - fPreContactPointY) > 0.2 && fContactPointY < fPreContactPointY)
                    {
                        bLeavePlatform = true;
                        fPreContactPointY = fContactPointY;
                        return;
                    }
                    fPreContactPointY = fContactPointY;
                }


                // jump
                if (bInJump1Air || bInJump2Air || bInJump3Air || bInJump4Air || bInAwardMoment || bInXiaGu)
                {
                    #region Jump1
                    // Airborne branch: each active curve or a dive sets y, and XiaGu and the award
                    // moment take this branch too so the hero is not snapped to the ground.
                    if (bInJump1Air)
                    {
                        if (bDiveFlag == true)
                        {
                            // A dive replaces the curve with a fall of 20 units per second.
                            tPlayer.position = new Vector3(tPlayer.position.x, SetCurrentDiveHeight(-20.0f), tPlayer.position.z);
                        }
                        else
                        {
                            // Advances this jump's own distance by realSpeed and evaluates its
                            // curve; y becomes the jump's start height plus that offset.
                            fCurrentJump1DistanceOnPath = SetJump1NextMidPoint(fCurrentJump1DistanceOnPath, realSpeed);
                            tPlayer.position = new Vector3(tPlayer.position.x, fJump1StartHight + fJump1Hight_Interp, tPlayer.position.z);
                        }
                        #endregion
                    }

                    #region Jump2
                    if (bInJump2Air)
                    {
                        if (bDiveFlag == true)
                        {
                            tPlayer.position = new Vector3(tPlayer.position.x, SetCurrentDiveHeight(-20.0f), tPlayer.position.z);
                        }
                        else
                        {
                            fCurrentJump2DistanceOnPath = SetJump2NextMidPoint(fCurrentJump2DistanceOnPath, realSpeed);
                            float hight = fJump2StartHight + fJump2Hight_Interp;
                            tPlayer.position = new Vector3(tPlayer.position.x, hight, tPlayer.position.z);
                        }
                        #endregion
                    }

                    #region Jump3
                    if (bInJump3Air)
                    {
                        if (bDiveFlag == true)
                        {
                            tPlayer.position = new Vector3(tPlayer.position.x, SetJump3CurrentDiveHeight(), tPlayer.position.z);
                        }
                        else
                        {
                            fCurrentJump3DistanceOnPath = SetJump3NextMidPoint(fCurrentJump3DistanceOnPath, realSpeed);
                            if (bInStartMap)
                            {
                                float startPlayerRotation_Y = tPlayerRotation.localEulerAngles.y;
                                // Yaw is read in 0 to 360 and moved into -180 to 180 so the lerp
                                // toward small negative targets goes the short way; 350 becomes
                                // -10.
                                if (startPlayerRotation_Y > 180)
                                {
                                    startPlayerRotation_Y -= 360;
                                }
                                if (jump3_Condition == JumpConditionsEnum.Jump3_StartMap_Step1)
                                {
                                    // Start-map steps set x as a straight line of the jump
                                    // distance: with distance plus speed at 10, Step1 gives x
                                    // -2.94, Step2 gives 0 and Step3 gives 2.83, while yaw eases
                                    // toward each step's angle at 8 times deltaTime.
                                    tPlayer.position = new Vector3(-0.2941f * (fCurrentJump3DistanceOnPath + realSpeed), fStartHight + fJump3Hight_Interp, tPlayer.position.z);
                                    tPlayerRotation.rotation = Quaternion.Euler(tPlayerRotation.localEulerAngles.x, Mathf.Lerp(startPlayerRotation_Y, -16.4f, Time.deltaTime * 8), tPlayerRotation.localEulerAngles.z);
                                }
                                else if (jump3_Condition == JumpConditionsEnum.Jump3_StartMap_Step2)
                                {
                                    tPlayer.position = new Vector3(0.5f * (fCurrentJump3DistanceOnPath + realSpeed) - 5, fStartHight + fJump3Hight_Interp, tPlayer.position.z);
                                    tPlayerRotation.rotation = Quaternion.Euler(tPlayerRotation.localEulerAngles.x, Mathf.Lerp(startPlayerRotation_Y, 26.5f, Time.deltaTime * 8), tPlayerRotation.localEulerAngles.z);
                                }
                                else if (jump3_Condition == JumpConditionsEnum.Jump3_StartMap_Step3)
                                {
                                    tPlayer.position = new Vector3(-0.2174f * (fCurrentJump3DistanceOnPath + realSpeed) + 5, fStartHight + fJump3Hight_Interp, tPlayer.position.z);
                                    tPlayerRotation.rotation = Quaternion.Euler(tPlayerRotation.localEulerAngles.x, Mathf.Lerp(startPlayerRotation_Y, -12.3f, Time.deltaTime * 8), tPlayerRotation.localEulerAngles.z);
                                }
                                else if (jump3_Condition == JumpConditionsEnum.Jump3_StartMap_Step4)
                                {
                                    // Step4 keeps the hero on the contact height.
                                    tPlayer.position = new Vector3(tPlayer.position.x, fContactPointY, tPlayer.position.z);
                                    tPlayerRotation.rotation = Quaternion.Euler(tPlayerRotation.localEulerAngles.x, Mathf.Lerp(startPlayerRotation_Y, 0, Time.deltaTime * 8), tPlayerRotation.localEulerAngles.z);
                                }
                                else
                                {
                                    tPlayer.position = new Vector3(tPlayer.position.x, fStartHight + fJump3Hight_Interp, tPlayer.position.z);
                                    tPlayerRotation.rotation = Quaternion.Euler(tPlayerRotation.localEulerAngles.x, Mathf.Lerp(startPlayerRotation_Y, 0, Time.deltaTime * 8), tPlayerRotation.localEulerAngles.z);
                                }
                            }
                            else
                            {
                                tPlayer.position = new Vector3(tPlayer.position.x, fStartHight + fJump3Hight_Interp, tPlayer.position.z);
                            }
                        }
                        #endregion
                    }

                    #region Jump4
                    if (bInJump4Air)
                    {
                        if (bDiveFlag == true)
                        {
                            tPlayer.position = new Vector3(tPlayer.position.x, SetCurrentDiveHeight(-20.0f), tPlayer.position.z);
                        }
                        else
                        {
                            // Jump4 height comes from velocity integration, not from a
                            // path-distance curve.
                            SetJump4AirHight();
                            tPlayer.position = new Vector3(tPlayer.position.x, fJump4AirHight, tPlayer.position.z);
                        }
                    }
                    #endregion
                }
                else
                {
                    // Grounded running snaps y to the contact, except during a pit fall or the
                    // award moment.
                    if (!bFallPit && !bInAwardMoment)
                    {
                        tPlayer.position = new Vector3(tPlayer.position.x, fContactPointY, tPlayer.position.z);
                    }
                }

                // if player fell into the pit
                if (!bInAwardMoment && !bInXiaGu && (!bGroundhit
                    && !bInJump1Air && !bInJump2Air && !bInJump3Air && !bInJump4Air || tPlayer.position.y < -5f))
                {
                    // Pit rule, outside XiaGu and the award moment: no ground and no jump, or y
                    // below -5. HP is zeroed once; the first such step raises bFallPitFlag, and
                    // later steps lower fFallHight and place the hero there.
                    if (!inGameScript.IsPlayerHPZero())
                        inGameScript.SetPlayerHPzero();
                    if (!bFallPit)
                        bFallPitFlag = true;
                    else
                    {
                        SetFallPitHight();
                        tPlayer.position = new Vector3(tPlayer.position.x, fFallHight, tPlayer.position.z);
                    }
                }
                // fix the x
                else
                {
                    if (bInXiaGu)
                    {
                        // XiaGu ignores lanes: the hero sits on the interpolated path midpoint,
                        // 0.2 further in z, shifted along its own right axis by the swipe offset,
                        // and takes the path's pitch and yaw.
                        iLanePosition = 0;
                        fCurrentStrafePosition = 0.0f;
                        // hero is fixed by transparent wall
                        Vector3 offset = tPlayerRotation.right * swipeControls.XiaGuOffset();
                        Vector3 DesiredPosition = hCheckPointsMain.GetCurrentMidPoint_Interp() + new Vector3(0f, 0f, 0.2f) + offset;
                        tPlayer.position = DesiredPosition;
                        tPlayerRotation.localEulerAngles = new Vector3(-hCheckPointsMain.GetCurrentAngle_YZ_Interp(), hCheckPointsMain.GetCurrentAngle_XZ_Interp(), 0);
                    }
                    else if (bInStartMap)
                    {
                        if (jump3_Condition == JumpConditionsEnum.Jump3_StartMap_Step5)
                        {
                            // At Step5 x eases toward 0 at 4 times deltaTime; other start-map
                            // steps keep the x their jump set, and only z follows the path.
                            tPlayer.position = new Vector3(Mathf.Lerp(tPlayer.position.x, 0, Time.deltaTime * 4), tPlayer.position.y, Desired_Horinzontal_Pos.z);
                        }
                        else
                        {
                            tPlayer.position = new Vector3(tPlayer.position.x, tPlayer.position.y, Desired_Horinzontal_Pos.z); ;
                        }
                    }
                    else
                    {
                        // Normal running takes x and z from the lane position and keeps the y set
                        // above.
                        tPlayer.position = new Vector3(Desired_Horinzontal_Pos.x, tPlayer.position.y, Desired_Horinzontal_Pos.z);
                    }
                }
                SetShadow();
            }
        }

        private void SetFallPitHight()
        {
            // With fixedDeltaTime 0.02 the default rate of 10 lowers the hero 0.2 per step,
            // reaching the floor of -5 from 0 in 25 steps; the floor triggers the single shake.
            fFallHight -= Time.fixedDeltaTime * fFallAcceleration;
            if (fFallHight < -5f)
            {
                fFallHight = -5f;
                if (bAllowCameraShake)
                {
                    bAllowCameraShake = false;
                    cameraController.SetCameraShakeImpulseValue(2);
                }
            }
        }
        #endregion

        public bool GetJump4HightPoint()
        {
            return bJump4HightPoint;
        }
        private void SetJump4AirHight()
        {
            // Velocity drops by fJump4Acceleration per second and the apex is marked once it is
            // negative; with push 4.5 and acceleration 15 it is clamped to -9..4.5, so from 0 with
            // steps of 0.02 it reaches -9 after 30 steps.
            fJump4Velocity -= Time.fixedDeltaTime * fJump4Acceleration;
            if (fJump4Velocity < 0)
                bJump4HightPoint = true;
            fJump4Velocity = Mathf.Clamp(fJump4Velocity, -fJump4Push * 2, fJump4Push);
            // Inside FixedUpdate Time.deltaTime returns the fixed step, so this matches the
            // velocity update.
            fJump4AirHight += fJump4Velocity * Time.deltaTime * 1;
            if (bGroundhit)
            {
                // Landing clamps y to the contact, resets the apex flag and push, shrinks the
                // front collider briefly, and sets acceleration to 16 until the next Jump4 start
                // restores the default.
                if (fJump4AirHight < fContactPointY)
                {
                    SetFrontColiderScale();

                    bLeavePlatform = false;
                    if (bInWaterEnd)
                    {
                        SetBInWaterEnd(false);
                    }
                    fJump4Acceleration = 16;
                    bJump4HightPoint = false;
                    fJump4AirHight = fContactPointY;
                    bInJump4Air = false;
                    bInJump4 = false;
                    fJump4Push = fJump4PushDefaultValue;
                    if (bDiveFlag == true)
                        return;
                }
            }
        }

        private void SetShadow()
        {
            if (bInAwardMoment || bInXiaGu)
                return;
            // A contact that rose since the last shadow update tilts the shadow to 342 degrees and
            // lifts it to 0.1, otherwise it lies flat at 0.02; the water up-slope flag overrides
            // with 334 degrees and a z shift of -0.08.
            if (fPreShadowContactPointY < fContactPointY)
            {
                fShadowAngle = 342f;
                fShadowPos_Y = 0.1f;
            }
            else
            {
                fShadowAngle = 0f;
                fShadowPos_Y = 0.02f;
            }
            if (bInWaterShangPo)
            {
                fShadowAngle = 334f;
                fShadowPos_Y = 0.08f;
                fShadowPos_Z = -0.08f;
            }
            else
            {
                fShadowPos_Z = 0f;
            }
            // The shadow follows the hero's x and z but stays on the contact height, so it remains
            // on the ground during jumps.
            tBlobShadowPlane.position = new Vector3(transform.position.x, fContactPointY + fShadowPos_Y, transform.position.z + 0.02f + fShadowPos_Z);
            fPreShadowContactPointY = fContactPointY;
            tBlobShadowPlane.localEulerAngles = new Vector3(fShadowAngle, tBlobShadowPlane.localEulerAngles.y, tBlobShadowPlane.localEulerAngles.z);
        }

        private void SetFrontColiderScale()
        {
            // Shrinks the front collider to 0.2 and restores it 0.5 s later; IsPlayingDuck cancels
            // that restore while a duck runs so the duck keeps its own shrink.
            tFrontCollider.localScale = Vector3.one * 0.2f;
            Invoke("ReSetFrontColliderScale", 0.5f);
        }

        private void ReSetFrontColliderScale()
        {
            tFrontCollider.localScale = Vector3.one;
        }

        public void StartReleaseWuDi()
        {
            bStartWuDi = true;
            fBeforeSpeed = 0.0f;
        }

        public void SetBInWuDiFalse()
        {
            bInWuDi = false;
        }

        float AddSpeed()
        {
            // During the award moment the bonus eases toward 0.1 at 2 times deltaTime; afterwards
            // it eases toward -0.1 rather than 0, so it crosses zero in finite time and the next
            // call clears it instead of shrinking forever.
            if (bInAwardMoment)
            {
                fBeforeSpeed = Mathf.Lerp(fBeforeSpeed, 0.1f, Time.deltaTime * 2);
                return fBeforeSpeed;
            }
            else if (fBeforeSpeed > 0)
            {
                fBeforeSpeed = Mathf.Lerp(fBeforeSpeed, -0.1f, Time.deltaTime * 1);
                return fBeforeSpeed;
            }
            else
            {
                fBeforeSpeed = 0;
                return 0f;
            }
        }

        private void LerpSpeed()
        {
            // Exponential approach at 4 times deltaTime; the lerp stops once within 0.001 of the
            // target, without snapping onto it.
            speed = Mathf.Lerp(speed, fLerpSpeed, Time.deltaTime * 4);
            if (Mathf.Abs(speed - fLerpSpeed) < 0.001f)
            {
                bLerpSpeed = false;
            }
        }

        private float SetCurrentDiveHeight(float velocity)
        {
            // Constant-speed fall: with velocity -20 and fixedDeltaTime 0.02 the hero drops 0.4
            // per step. Reaching the contact clamps y, ends every jump, clears the drop flag and
            // plays the landing.
            float hight = tPlayer.position.y;
            hight += velocity * Time.fixedDeltaTime;
            if (hight <= fContactPointY)
            {
                hight = fContactPointY;
                bInJump1Air = false;
                bInJump1 = false;
                bInJump2Air = false;
                bInJump2 = false;
                bInJump3Air = false;
                bInJump3 = false;
                bInJump4Air = false;
                bInJump4 = false;
                fJump4Push = fJump4PushDefaultValue;
                bLeavePlatform = false;


                SetFrontColiderScale();
                AudioController.Instance.PlayEffect(13000082);

                animPlayer.DownUseBody();
                effectController.PlayXiaHuaEffect(2);
                bDiveFlag = false;
            }
            return hight;
        }


        private float SetJump3CurrentDiveHeight()
        {

            // Velocity grows by 4 times fixedDeltaTime of itself each step, so with steps of 0.02
            // it goes -5, -5.4, -5.83 and the fall accelerates.
            fjump3DiveVelocity += fjump3DiveVelocity * Time.fixedDeltaTime * 4;

            float hight = tPlayer.position.y;
            hight += fjump3DiveVelocity * Time.fixedDeltaTime;
            if (hight <= fContactPointY)
            {
                hight = fContactPointY;
                bInJump1Air = false;
                bInJump1 = false;
                bInJump2Air = false;
                bInJump2 = false;
                bInJump3Air = false;
                bInJump3 = false;
                bInJump4Air = false;
                bInJump4 = false;
                fJump4Push = fJump4PushDefaultValue;

                bLeavePlatform = false;

                SetFrontColiderScale();

                animPlayer.DownUseBody();
                effectController.PlayXiaHuaEffect(2);
                bDiveFlag = false;
            }

            return hight;
        }

        public void AwardMomentStart()
        {
            // Ends any jump and requests Jump1; with bInAwardMoment set, SetTransform stays on the
            // airborne branch with the ray raised to 1.0, and jump landings skip their sound and
            // animation.
            AudioController.Instance.PlayMusic(13000120);
            bInJump1Air = false;
            bInJump2Air = false;
            bInJump3Air = false;
            bInJump4Air = false;

            bInJump1 = false;
            bInJump2 = false;
            bInJump3 = false;
            bInJump4 = false;

            bJump1Flag = false;
            bJump2Flag = false;
            bJump3Flag = false;
            bJump4Flag = false;

            bJump1Flag = true;
            animPlayer.FlyCraft();
            Invoke("InvokeFlyCraft", (float)0.5);
            bInAwardMoment = true;
            effectController.PlayAwardMomentEffect();
            effectController.PlayJiaSuSuDuXianEffect();
        }

        /// <summary>
        /// Invokes the fly craft.
        /// </summary>
        void InvokeFlyCraft()
        {
            // Replays the fly animation after a delay, scheduled by SetBInXiaGu, SetBInWaterEnd
            // and AwardMomentStart.
            animPlayer.FlyCraft();
        }

        /// <summary>
        /// Awards the moment end.
        /// </summary>
        public void AwardMomentEnd()
        {
            AudioController.Instance.PlayMusic(13000004);
            animPlayer.RunNormal();
            bInAwardMoment = false;

            effectController.StopAwardMoment01Effect();
            effectController.StopJiaSuSuDuXianEffect();
        }

        /// <summary>
        /// Gets the left right input.
        /// </summary>
        /// <returns>The left right input.</returns>
        public int GetLeftRightInput()
        {
            // Returns the target lane, which SetTransform copies into iStrafeDirection.
            return iLanePosition;
        }

        public void ResetFuBenLanePosition(Vector3 pos)
        {
            // Rebases the strafe coordinate so pos.x becomes the new zero: both branches give a
            // world offset of the old offset minus pos.x, so strafe 1 (offset 0.7) with x 1.4
            // becomes strafe -1. The target lane is then 0, so the hero glides back toward the
            // path midpoint.
            if (fCurrentStrafePosition * 0.7 < pos.x)
            {
                fCurrentStrafePosition = -Mathf.Abs(fCurrentStrafePosition * 0.7f - pos.x) / 0.7f;
            }
            else
            {
                fCurrentStrafePosition = Mathf.Abs(fCurrentStrafePosition * 0.7f - pos.x) / 0.7f;
            }
            iLanePosition = 0;
        }

        public void ResetAwardMomentLanePosition(float x)
        {
            // Same rebasing as ResetFuBenLanePosition, taking the x value directly.
            if (fCurrentStrafePosition * 0.7 < x)
            {
                fCurrentStrafePosition = -Mathf.Abs(fCurrentStrafePosition * 0.7f - x) / 0.7f;
            }
            else
            {
                fCurrentStrafePosition = Mathf.Abs(fCurrentStrafePosition * 0.7f - x) / 0.7f;
            }
            iLanePosition = 0;
        }

        /// <summary>
        /// Calculates the horizontal position.
        /// </summary>
        /// <returns>The horizontal position.</returns>
        /// <param name="iStrafeDirection">I strafe direction.</param>
        Vector3 CalculateHorizontalPosition(int iStrafeDirection)
        {
            // 慢→快
            if (fCurrentStrafePosition > iStrafeDirection)
            {
                // Moves the strafe coordinate toward the target lane at fSpeedMultiplier per
                // second, at half rate within 0.1 of it, and clamps on arrival; with 10.5 and
                // fixedDeltaTime 0.02 the step is 0.21, so 0 to lane 1 goes 0.21, 0.42, 0.63,
                // 0.84, then 1.05 clamped to 1.
                if (fCurrentStrafePosition < iStrafeDirection + (float)0.1)
                {
                    fCurrentStrafePosition -= fSpeedMultiplier * (float)0.5 * Time.fixedDeltaTime;
                }
                else
                {
                    fCurrentStrafePosition -= fSpeedMultiplier * Time.fixedDeltaTime;
                }

                if (fCurrentStrafePosition <= iStrafeDirection)
                {
                    fCurrentStrafePosition = iStrafeDirection;
                }
            }



            // 快→慢
            if (fCurrentStrafePosition <= iStrafeDirection && fCurrentStrafePosition >= iStrafeDirection - 1)
            {
                // Upward moves run only when the coordinate is at most one lane below the target.
                if (fCurrentStrafePosition > iStrafeDirection - (float)0.1)
                {
                    fCurrentStrafePosition += fSpeedMultiplier * (float)0.5 * Time.fixedDeltaTime;
                }
                else
                {
                    fCurrentStrafePosition += fSpeedMultiplier * Time.fixedDeltaTime;
                }

                if (fCurrentStrafePosition >= iStrafeDirection)
                {
                    fCurrentStrafePosition = iStrafeDirection;
                }
            }

            // The lane offset in world units is the strafe coordinate times 0.7, added to the
            // midpoint's x; the midpoint's second component is the world z, and y comes from
            // tPlayerRotation.
            fHorizontalDistance = -fCurrentStrafePosition * (float)0.7;
            Vector2 DesiredMidPoint = hCheckPointsMain.GetCurrentMidPoint() + new Vector2(-fHorizontalDistance, 0f);
            return new Vector3(DesiredMidPoint.x, tPlayerRotation.position.y, DesiredMidPoint.y);
        }

        /// <summary>
        /// Rotates the along X axis.
        /// </summary>
        /// <returns>The along X axis.</returns>
        /// <param name="inputVector">Input vector.</param>
        /// <param name="angletoRotate">Angleto rotate.</param>
        Vector2 RotateAlongXAxis(Vector2 inputVector, float angletoRotate)
        {
            // Rotates a 2D vector by angletoRotate degrees; 57.3 approximates the degrees per
            // radian.
            Vector2 outputVector = Vector2.zero;
            angletoRotate /= 57.3f;
            outputVector.x = Mathf.Cos(angletoRotate) * inputVector.x - Mathf.Sin(angletoRotate) * inputVector.y;
            outputVector.y = Mathf.Sin(angletoRotate) * inputVector.x + Mathf.Cos(angletoRotate) * inputVector.y;
            return outputVector;
        }

        /// <summary>
        /// Swipes the movement control.
        /// </summary>
        void SwipeMovementControl()
        {
            #region 每帧检测确定队列中的动作是否可执行
            //Check if there is any action in direction queue.
            if (bDirectionQueueFlag && bAllowJump2)
            {
                // Buffered swipes: XiaGu and the award moment drop the queue; a queued jump
                // becomes Jump2 once bJump2Trigger is set during Jump1, or Jump1 once nothing is
                // airborne; a queued duck restarts the duck while grounded; airborne ducks and
                // jumps during Jump3 are dropped.
                if (bInAwardMoment || bInXiaGu)
                {
                    directionQueue = SwipeDirection.Null;
                    bDirectionQueueFlag = false;
                }
                if (bJump2Trigger && bInJump1Air && directionQueue == SwipeDirection.Jump)  //Double jump.
                {
                    bJump2Flag = true;
                    bDirectionQueueFlag = false;
                }
                if (!bInJump1Air && !bInJump2Air && !bInJump3Air && directionQueue == SwipeDirection.Jump) //Jump1.
                {
                    bJump1Flag = true;
                    bDirectionQueueFlag = false;
                }
                if (directionQueue == SwipeDirection.Duck && bInDuck && !IsInAir()) //Duck.
                {
                    DuckPlayer();
                    effectController.PlayXiaHuaEffect(1);
                    bDirectionQueueFlag = false;
                }
                if (directionQueue == SwipeDirection.Duck && (bInJump1Air || bInJump2Air || bInJump3Air))
                {
                    bDirectionQueueFlag = false;
                }
                if (directionQueue == SwipeDirection.Jump && bInJump3Air)
                {
                    bDirectionQueueFlag = false;
                }
            }
            #endregion

            direction = swipeControls.GetSwipeDirection();

            if (direction != SwipeDirection.Null)
            {
                if (direction == SwipeDirection.Jump)
                {
                    if (!bInAwardMoment && !bInXiaGu)
                    {
                        // A grounded jump swipe starts Jump1, one during Jump1 is queued for the
                        // double jump, and one during Jump2, Jump3 or Jump4 is ignored.
                        if (!bInJump1Air && !bInJump2Air && !bInJump3Air && !bInJump4Air)
                        {
                            bJump1Flag = true;
                        }
                        if (bInJump1Air)
                        {
                            bDirectionQueueFlag = true;
                            directionQueue = SwipeDirection.Jump;
                        }
                    }
                }

                if (direction == SwipeDirection.Right)
                {
                    // The previous lane is saved before the change so CollisionWall can restore
                    // it.
                    iLastLanePosition = iLanePosition;
                    iLanePosition++;
                    StrafePlayer(1);
                }

                if (direction == SwipeDirection.Left)
                {
                    iLastLanePosition = iLanePosition;
                    iLanePosition--;
                    StrafePlayer(-1);
                }

                // A duck swipe while ducking is queued, on the ground it ducks at once, and in the
                // air it requests a dive except in XiaGu, the award moment or the water-end jump.
                if (direction == SwipeDirection.Duck && bInDuck)
                {    
                    if (!bInAwardMoment && !bInXiaGu)
                    {
                        bDirectionQueueFlag = true;
                        directionQueue = SwipeDirection.Duck;
                    }
                }
                if (direction == SwipeDirection.Duck && !bInJump1Air && !bInJump2Air && !bInJump3Air && !bInJump4Air && !bInDuck)
                {
                    if (!bInAwardMoment && !bInXiaGu)
                    {
                        DuckPlayer();
                        effectController.PlayXiaHuaEffect(1);
                    }

                }
                if (direction == SwipeDirection.Duck && (bInJump1Air || bInJump2Air || bInJump3Air || bInJump4Air) && !bInDuck)
                {
                    if (!bInXiaGu && !bInAwardMoment && !bInWaterEnd)
                    {
                        bDiveFlag = true;
                    }
                    else
                    {
                        bDiveFlag = false;
                    }
                }
            }

            #region 判断是否变回正常动作

            // When the 0.8 s duck ends, roll is cleared and the front collider returns to full
            // size.
            if (!IsPlayingDuck() && bInDuck)
            {
                tPlayerRotation.localEulerAngles = new Vector3(tPlayerRotation.localEulerAngles.x, tPlayerRotation.localEulerAngles.y, 0);
                bInDuck = false;
                tFrontCollider.localScale = Vector3.one;
                if (bDiveFlag == true)
                    return;
            }
            #endregion
        }

        public void DuckPlayer()
        {
            if (!inGameScript.bAutoRun)
                AudioController.Instance.PlayEffect(13000088);
            playerSession.AddTaskCount(TaskType.TASK_RollTimes, 1);
            // Shrinks the front collider to 0.2 for the duck and records the start time that
            // IsPlayingDuck measures from.
            bInDuck = true;
            animPlayer.DownUseBody0();
            duckStartTime = Time.time;
            tFrontCollider.localScale = Vector3.one * 0.2f; ;
        }

        

        /// <summary>
        /// Determines whether this instance is playing duck.
        /// </summary>
        /// <returns><c>true</c> if this instance is playing duck; otherwise, <c>false</c>.</returns>
        bool IsPlayingDuck()
        {
            // A duck lasts 0.8 s and ends at once on zero HP; while it lasts, any pending collider
            // restore from a landing is cancelled every frame.
            if (inGameScript.IsPlayerHPZero())
            {
                return false;
            }
            if (Time.time - duckStartTime > 0.8)
                return false;
            else
            {
                CancelInvoke("ReSetFrontColliderScale");
                return true;
            }
        }

        public void StrafePlayer(int direction)
        {
            if (!inGameScript.bAutoRun)
                AudioController.Instance.PlayEffect(13000088);
            if (direction == -1)
            {
                animPlayer.Left();
            }
            if (direction == 1)
            {
                animPlayer.Right();
            }
        }
        #region collision

        public void ProcessStumble()
        {
            if (!bInAwardMoment && !bInXiaGu)
                cameraController.SetCameraShakeImpulseValue(1);
            FrontCollider.GetInstance().ActivateFrontCollider();
            WallCollider.GetInstance().ActivateWallCollider();
        }

        public void CollisionWall()
        {
            // Sends the target lane back to the lane before the last swipe, so the hero slides
            // back.
            iLanePosition = iLastLanePosition;
        }

        bool DeathScene()
        {
            bInJump1 = false;
            bInJump2 = false;
            bInJump3 = false;
            bInJump4 = false;
            bDiveFlag = false;
            // The first call, with the start time still 0, locks input, plays the death animation
            // for the collision layer and records the time; later calls call SetupDeath and return
            // true once iDeathAnimEndTime has passed.
            if (iDeathAnimStartTime == 0.0f)
            {
                bControlsEnabled = false;
                if (iCollisionLayer == 13)
                {
                    animPlayer.ColliderCamera();
                }
                else
                {
                    animPlayer.Dead01();
                }
                iDeathAnimStartTime = Time.time;
            }
            else if (iDeathAnimStartTime != 0.0f && Time.time - iDeathAnimStartTime >= iDeathAnimEndTime)
            {
                inGameScript.SetupDeath();
                return true;
            }
            return false;
        }

        public void CollisionLate()
        {
            if (iCollisionLayer == 13)
            {
                // After a layer 13 collision the hero eases each frame toward a point 0.55 below
                // and 1.55 ahead in z of the camera, at 6 times deltaTime.
                tPlayerRotation.transform.position = new Vector3(
                                                        Mathf.Lerp(tPlayerRotation.transform.position.x, cameraController.transform.position.x, Time.deltaTime * 6),
                                                        Mathf.Lerp(tPlayerRotation.transform.position.y, cameraController.transform.position.y - 0.55f, Time.deltaTime * 6),
                                                        Mathf.Lerp(tPlayerRotation.transform.position.z, cameraController.transform.position.z + 1.55f, Time.deltaTime * 6));
            }
        }

        #endregion
        public void JieLi(string heroUrl)
        {
            // The current hero is hidden and kept in SaveHero for ReStart, a new hero from heroUrl
            // takes its place, and Revive brings it back onto the track.
            bJieLi = true;
            SaveHero = animPlayer.transform;
            SaveHero.gameObject.SetActive(false);
            CreatePlayer(heroUrl);
            skillController.JieLieReset();
            Revive();
        }

        public void GuideRevive()
        {
            // Blocks FixedUpdate until GuideReviveIEnum ends, then clears every jump and resets
            // swipe input.
            bInGuideRevive = true;

            #region InitParameter
            bJump1Flag = false;
            bInJump1 = false;
            bInJump1Air = false;
            fJump1AirHight = 0f;

            bJump2Trigger = false;
            bJump2Flag = false;
            bInJump2 = false;
            bInJump2Air = false;
            fJump2AirHight = 0.0f;

            bJump3Flag = false;
            bInJump3 = false;
            bInJump3Air = false;
            fJump3AirHight = 0.0f;

            bJump4Flag = false;
            bInJump4 = false;
            bInJump4Air = false;
            fJump4Push = fJump4PushDefaultValue;
            fJump4Acceleration = fJump4AccelerationDefault;
            fJump4AirHight = 0.0f;
            #endregion

            swipeControls.ReStart();
            //fix Hero Position_X by Terrain_lyr
            float X_Position = 0.0f;
            // Snaps x to the nearest of 0, 0.7 and -0.7, keeping the earlier choice on ties; x 0.5
            // is 0.5 from 0 but 0.2 from 0.7, so it becomes 0.7.
            float position = Mathf.Abs(tPlayer.position.x - 0.0f);
            if (position > Mathf.Abs(tPlayer.position.x - 0.7f))
            {
                position = Mathf.Abs(tPlayer.position.x - 0.7f);
                X_Position = 0.7f;
            }
            if (position > Mathf.Abs(tPlayer.position.x + 0.7f))
            {
                position = Mathf.Abs(tPlayer.position.x + 0.7f);
                X_Position = -0.7f;
            }
            tPlayer.position = new Vector3(X_Position, 0.0f, tPlayer.position.z);
            // The revive point is 5 units back in z at height 0.
            revivePoint = new Vector3(X_Position, 0.0f, tPlayer.position.z - 5.0f);
            tPlayerRotation.localEulerAngles = Vector3.zero;
            tPlayerRotation.localPosition = Vector3.zero;
            speed = reviveSpeed;
            // Path distance is the revive z less the map's current distance minus the current tile
            // length, the form SetTransform advances.
            fCurrentDistanceOnPath = revivePoint.z - (mapController.GetMapCurrentDistance() - mapController.GetCurrentMapTileLength());

            animPlayer.RunNormal();
            inGameScript.SetPlayerHPFull();

            StartCoroutine("GuideReviveIEnum");
        }

        IEnumerator GuideReviveIEnum()
        {
            yield return null;
            while (true)
            {
                // Moves the hero back 0.05 per physics step until it passes revivePoint, about 100
                // steps for 5 units; lanes are then rebuilt from its x and FixedUpdate resumes.
                yield return new WaitForFixedUpdate();
                tPlayer.position = new Vector3(tPlayer.position.x, tPlayer.position.y, tPlayer.position.z - 0.05f);
                if (tPlayer.position.z < revivePoint.z)
                    break;
            }
            ResetStrafeDirection(tPlayer.position.x);
            bInGuideRevive = false;
            animPlayer.RunNormal();
        }

        public void Revive()
        {
            // Resets flags and input, then looks for a ground point; a zero result means none was
            // found, and the hero is left where it is with no coroutine started.
            InitParameter();

            //reset swipeControls
            swipeControls.ReStart();

            revivePoint = GetRevivePoint();

            if (revivePoint == Vector3.zero)
            {
                Debug.Log("don't get revive point");
            }
            else
            {
                // Set position before lerping
                tPlayerRotation.localEulerAngles = Vector3.zero;
                tPlayerRotation.localPosition = Vector3.zero;
                speed = reviveSpeed;

                cameraController.SetRevivePoint(revivePoint);
                // Camera state 200 is set here and state 201 once the coroutine finishes the move.
                cameraController.SetCameraState(200);
                fCurrentDistanceOnPath = revivePoint.z - (mapController.GetMapCurrentDistance() - mapController.GetCurrentMapTileLength());
                animPlayer.RunIdle();
                StartCoroutine("ResetPlayerPositionIEnumerator");
            }
        }

        IEnumerator ResetPlayerPositionIEnumerator()
        {
            // A hero below the revive point is carried along a five-point spline through a raised
            // side point; otherwise it is placed on the point directly.
            if (tPlayer.position.y < revivePoint.y)
            {
                Vector3 point = Vector3.zero;
                Vector3 point1 = Vector3.zero;
                bool isFound = false;
                int isLeft;
                if (revivePoint.x > tPlayer.position.x)
                {
                    isLeft = -1;
                }
                else
                {
                    isLeft = 1;
                }
                // Tries up to 20 columns 0.7 apart on both sides of the revive point, the side
                // away from the hero first, for the first one where a ray from 5 above hits
                // nothing on layer 9; if none is found, point1 stays at the origin.
                for (int i = 0; i < 20; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (j == 0)
                        {
                            if (isLeft == -1)
                                point = revivePoint + new Vector3(i * 0.7f, 0, 0);
                            else
                                point = revivePoint + new Vector3((-i) * 0.7f, 0, 0);
                        }
                        else
                        {
                            if (isLeft == -1)
                                point = revivePoint + new Vector3((-i) * 0.7f, 0, 0);
                            else
                                point = revivePoint + new Vector3(i * 0.7f, 0, 0);
                        }
                        bool isHit = Physics.Raycast(point + new Vector3(0, 5f, 0), Vector3.down, out hitInfo, 50, 1 << 9);
                        if (!isHit)
                        {
                            if (isLeft == -1)
                                point1 = point + new Vector3(0, 0.5f, 0);
                            else
                                point1 = point + new Vector3(0, 0.5f, 0);
                            isFound = true;
                            break;
                        }
                    }
                    if (isFound)
                    {
                        break;
                    }
                }
                cPPositions = new Vector3[5];
                // The end points sit 0.5 above the hero and the revive point and only shape the
                // tangents; the curve runs from the hero through the side point, 0.5 above the
                // free column at z halfway between it and the hero, to revivePoint.
                cPPositions[0] = tPlayer.position - new Vector3(0, -0.5f, 0);
                cPPositions[1] = tPlayer.position;
                cPPositions[2] = new Vector3(point1.x, point1.y, ((point + tPlayer.position) * 0.5f).z);
                cPPositions[3] = revivePoint;
                cPPositions[4] = revivePoint - new Vector3(0, -0.5f, 0);
                yield return null;
                while (true)
                {
                    // Each frame advances the spline by deltaTime until one second has passed,
                    // when currentPercent wraps to 0 and the loop ends.
                    SetNextMidPoint_Revive();
                    tPlayer.position = GetMidPointVector3();
                    if (currentPercent == 0)
                        break;
                    yield return 0;
                }
            }
            else
            {
                tPlayer.position = revivePoint;
            }

            // After 0.5 s the lanes are rebuilt from x, HP is shown, and the shadow is placed on
            // the revive point.
            yield return new WaitForSeconds(0.5f);
            ResetStrafeDirection(tPlayer.position.x);
            inGameScript.ViewHP();
            cameraController.SetCameraState(201);
            tBlobShadowPlane.position = new Vector3(revivePoint.x, revivePoint.y + 0.02f, revivePoint.z + 0.02f);
            tBlobShadowPlane.localEulerAngles = new Vector3(0, 0, 0);
            // After a JieLi revive the run animation restarts and the session's countdown begins.
            if (playerSession.GetBJieLiAndRevive())
            {
                playerSession.SetBJieLiAndRevive(false);
                animPlayer.RunNormal();
                playerSession.DoCountDownUI();
            }

            //effect
            effectController.PlayReviveEffect(tPlayer.position);
            yield return null;
        }

        public void SetAnimatorRunNormal()
        {
            animPlayer.RunNormal();
        }

        Vector3 GetMidPointVector3()
        {
            return MidPointVector3;
        }

        private void SetNextMidPoint_Revive()
        {
            currentPercent += Time.deltaTime;
            // At 1 the percent wraps to 0 and the point is not updated, which tells the coroutine
            // to stop.
            if (currentPercent >= 1)
            {
                currentPercent = 0;
                return;
            }
            MidPointVector3 = Interp(cPPositions, currentPercent);
        }

        private Vector3 Interp(Vector3[] pts, float t)
        {
            t = Mathf.Clamp(t, 0f, 2f);
            // Uniform Catmull-Rom spline: with 5 points there are 2 sections, and t 0.75 gives
            // section 1 with local u 0.5, halfway between pts[2] and pts[3]. The curve passes
            // pts[1] at t 0 and pts[3] at t 1.
            int numSections = pts.Length - 3;
            int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
            float u = t * numSections - currPt;
            Vector3 a = pts[currPt];
            Vector3 b = pts[currPt + 1];
            Vector3 c = pts[currPt + 2];
            Vector3 d = pts[currPt + 3];
            return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u)
            + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u
            + 2f * b);
        }

        Vector3 GetRevivePoint()
        {
            Vector3 targetPoint = Vector3.zero;

            float tempHight = cameraController.transform.position.y;
            float hight = tempHight;
            float tempHight2 = 0.0f;
            bool isfound = false;
            bool isReady = false;
            Vector3 rayPoint = Vector3.zero;
            Vector3 playerPosition = tPlayer.position;
            // Starts from the hero's x truncated toward zero to a multiple of 0.7, so 1.0 becomes
            // 0.7 and -1.0 becomes -0.7, at y 0.
            playerPosition = new Vector3((int)(playerPosition.x / 0.7f) * 0.7f, 0.0f, playerPosition.z);
            // Search order: z offsets 0 to 49 ahead, ray start heights 0 to 9 above the camera,
            // then columns 0 to 24 lanes out, right before left. Up to 100,000 raycasts can run
            // before it gives up and returns the zero vector.
            for (int i = 0; i < 50; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    hight = tempHight + j;
                    for (int k = 0; k < 25; k++)
                    {
                        for (int l = 0; l < 2; l++)
                        {
                            if (l == 0)
                            {
                                rayPoint = playerPosition + new Vector3(k * 0.7f, 0.0f, i);
                            }
                            else
                            {
                                rayPoint = playerPosition + new Vector3(-k * 0.7f, 0.0f, i);
                            }

                            isfound = false;
                            tempHight2 = 0.0f;
                            // A candidate passes when all four rays, at z offsets -2, 0, 2 and 4,
                            // hit colliders whose name starts with Terrain_lyr and none lies more
                            // than 0.4 above the first hit; a miss or any other collider rejects
                            // it. A first hit at exactly y 0 is not kept as the reference, so the
                            // next hit becomes it.
                            for (int m = -1; m < 3; m++)
                            {
                                for (int n = 0; n < 1; n++)
                                {
                                    if (Physics.Raycast(new Vector3(rayPoint.x + n * 0.7f, hight, rayPoint.z + m * 2.0f), Vector3.down, out hitInfo, 50, 1 << 9))
                                    {
                                        if (hitInfo.collider.transform.name.StartsWith("Terrain_lyr", System.StringComparison.Ordinal))
                                        {
                                            if (tempHight2 != 0)
                                            {
                                                if (hitInfo.point.y - tempHight2 > 0.4f)
                                                {
                                                    isfound = true;
                                                }
                                            }
                                            else
                                                tempHight2 = hitInfo.point.y;
                                        }
                                        else
                                        {
                                            isfound = true;
                                        }
                                    }
                                    else
                                    {
                                        isfound = true;
                                    }
                                    if (isfound)
                                    {
                                        break;
                                    }

                                }
                                if (isfound)
                                {
                                    break;
                                }

                            }

                            if (!isfound)
                                isReady = true;
                            if (isReady)
                            {
                                break;
                            }
                        }
                        if (isReady)
                        {
                            break;
                        }
                    }
                    if (isReady)
                    {
                        break;
                    }
                }
                if (isReady)
                {
                    // The result is the ground hit 1 unit ahead of the accepted column.
                    Physics.Raycast(new Vector3(rayPoint.x, hight, rayPoint.z + 1.0f), Vector3.down, out hitInfo, 50, 1 << 9);
                    targetPoint = hitInfo.point;
                    break;
                }

            }

            return targetPoint;
        }

        void ResetStrafeDirection(float x)
        {
            // Finds the lane i in -20..19 whose x, i times 0.7, is within 0.3 of x, so 1.35 gives
            // lane 2 (1.4); an x in a gap such as 0.33 matches none and keeps the previous
            // iStrafeDirection. All lane values are then set equal so no slide follows.
            for (int i = -20; i < 20; i++)
            {
                if (x > i * 0.7 - 0.3 && x < i * 0.7 + 0.3)
                {
                    iStrafeDirection = i;
                    break;
                }
            }
            iLanePosition = iStrafeDirection;
            iLastLanePosition = iLanePosition;
            fCurrentStrafePosition = iLanePosition;
        }

        /// <summary>
        /// 当前状态是空中状态
        /// </summary>
        public bool IsInAir()
        {
            // Requested, running and airborne stages of every jump, plus the award moment, all
            // count as being in the air.
            if (bInJump1Air ||
                bJump1Flag ||
                bInJump1 ||
                bInJump2Air ||
                bJump2Flag ||
                bInJump2 ||
                bInJump3Air ||
                bJump3Flag ||
                bInJump3 ||
                bInJump4Air ||
                bJump4Flag ||
                bInJump4 ||
                bInAwardMoment)
            {
                return true;
            }

            return false;
        }

        public void SetCurrentDistanceOnPath(float iValue)
        {
            fCurrentDistanceOnPath = iValue;
        }

        public float GetPlayerDistance()
        {
            if (tPlayer.position.z > 0)
            {
                return tPlayer.position.z;
            }
            return 0f;
        }
        public Vector3 GetPlayerPositon()
        {
            return tPlayer.position;
        }
        #region Jump

        public float SetJump1NextMidPoint(float currentDistanceOnPath, float currentForwardSpeed)
        {
            // set jump2 condition
            if (bAllowJump2)
            {
                // With the double jump allowed, the trigger is set when no ground is under the
                // hero, or when the hero is more than 0.2 above it and not already in Jump2.
                if (!bGroundhit)
                {
                    bJump2Trigger = true;
                }
                else
                {
                    if (fJump1StartHight + fJump1Hight_Interp > fContactPointY + 0.2f && !bInJump2Air)
                    {
                        bJump2Trigger = true;
                    }
                    else
                    {
                        bJump2Trigger = false;
                    }
                }
            }
            // The jump distance grows by realSpeed and is the curve's z: Jump1_Speed15 gives 0.11
            // at z 0, about 1.10 at z 3 and about 0.23 at z 5.5, so on flat ground the landing
            // comes near z 5.8, roughly 39 steps at 0.15.
            fJump1_CurrentPercent = currentDistanceOnPath + currentForwardSpeed;
            fJump1Hight_Interp = JumpFormula(jump1_Condition, fJump1_CurrentPercent);
            if (bGroundhit)
            {
                // Landing happens when start plus curve falls below the contact: y is clamped, the
                // drop flag cleared, the collider shrunk and the water-end state left. Dives,
                // XiaGu, the award moment and zero HP skip the landing sound, animation and
                // effect.
                if (fJump1Hight_Interp + fJump1StartHight < fContactPointY)
                {
                    bLeavePlatform = false;
                    SetFrontColiderScale();

                    if (bInWaterEnd)
                    {
                        SetBInWaterEnd(false);
                    }
                    fJump1Hight_Interp = fContactPointY - fJump1StartHight;
                    bInJump1Air = false;
                    bInJump1 = false;
                    if (bDiveFlag == true)
                        return currentDistanceOnPath + currentForwardSpeed;
                    if (bInAwardMoment || bInXiaGu)
                        return currentDistanceOnPath + currentForwardSpeed;
                    if (!inGameScript.IsPlayerHPZero())
                    {
                        if (!inGameScript.bAutoRun)
                            AudioController.Instance.PlayEffect(13000082);
                        animPlayer.DownUseBody();
                        effectController.PlayXiaHuaEffect(2);
                    }
                }
            }
            return currentDistanceOnPath + currentForwardSpeed;
        }

        public float SetJump2NextMidPoint(float currentDistanceOnPath, float currentForwardSpeed)
        {
            // Same as Jump1 without the trigger update; the Jump2 speed curves share one
            // polynomial that peaks about 0.98 above the start near z 2.8.
            fJump2_CurrentPercent = currentDistanceOnPath + currentForwardSpeed;
            fJump2Hight_Interp = JumpFormula(jump2_Condition, fJump2_CurrentPercent);
            if (bGroundhit)
            {
                if (fJump2Hight_Interp + fJump2StartHight < fContactPointY)
                {
                    bLeavePlatform = false;
                    SetFrontColiderScale();
                    if (bInWaterEnd)
                    {
                        SetBInWaterEnd(false);
                    }
                    fJump2Hight_Interp = fContactPointY - fJump2StartHight;
                    bInJump2Air = false;
                    bInJump2 = false;
                    if (bDiveFlag == true)
                        return currentDistanceOnPath + currentForwardSpeed;
                    if (bInAwardMoment || bInXiaGu)
                        return currentDistanceOnPath + currentForwardSpeed;
                    if (!inGameScript.IsPlayerHPZero())
                    {
                        animPlayer.DownUseBody();
                        effectController.PlayXiaHuaEffect(2);
                        if (!inGameScript.bAutoRun)
                            AudioController.Instance.PlayEffect(13000082);
                    }
                }
            }
            return currentDistanceOnPath + currentForwardSpeed;
        }

        public void Jump3(int hight, float startHight)
        {
            fCurrentJump3DistanceOnPath = 0.0f;
            fStartHight = startHight;
            bJump3Flag = true;
            // Codes 10, 8, 5 and 3 pick a height curve, the Speed18 variant when realSpeed exceeds
            // fSpeedLv1; the speed variants of one height share a polynomial, so only the height
            // changes the arc. Codes 101 to 105 pick start-map steps, and any other code keeps the
            // previous curve. FixedUpdate starts the jump.
            switch (hight)
            {
                case 10:
                    jump3_Condition = JumpConditionsEnum.Jump3_Speed15_High10;
                    if (realSpeed > fSpeedLv1)
                        jump3_Condition = JumpConditionsEnum.Jump3_Speed18_High10;
                    if (realSpeed > fSpeedLv2)
                        jump3_Condition = JumpConditionsEnum.Jump3_Speed18_High10;
                    break;
                case 8:
                    jump3_Condition = JumpConditionsEnum.Jump3_Speed15_High08;
                    if (realSpeed > fSpeedLv1)
                        jump3_Condition = JumpConditionsEnum.Jump3_Speed18_High08;
                    if (realSpeed > fSpeedLv2)
                        jump3_Condition = JumpConditionsEnum.Jump3_Speed18_High08;
                    break;
                case 5:
                    jump3_Condition = JumpConditionsEnum.Jump3_Speed15_High05;
                    if (realSpeed > fSpeedLv1)
                        jump3_Condition = JumpConditionsEnum.Jump3_Speed18_High05;
                    if (realSpeed > fSpeedLv2)
                        jump3_Condition = JumpConditionsEnum.Jump3_Speed18_High05;
                    break;
                case 3:
                    jump3_Condition = JumpConditionsEnum.Jump3_Speed15_High03;
                    if (realSpeed > fSpeedLv1)
                        jump3_Condition = JumpConditionsEnum.Jump3_Speed18_High03;
                    if (realSpeed > fSpeedLv2)
                        jump3_Condition = JumpConditionsEnum.Jump3_Speed18_High03;
                    break;
                case 101:
                    jump3_Condition = JumpConditionsEnum.Jump3_StartMap_Step1;
                    break;
                case 102:
                    jump3_Condition = JumpConditionsEnum.Jump3_StartMap_Step2;
                    break;
                case 103:
                    jump3_Condition = JumpConditionsEnum.Jump3_StartMap_Step3;
                    break;
                case 104:
                    jump3_Condition = JumpConditionsEnum.Jump3_StartMap_Step4;
                    break;
                case 105:
                    jump3_Condition = JumpConditionsEnum.Jump3_StartMap_Step5;
                    break;
            }

        }

        public float SetJump3NextMidPoint(float currentDistanceOnPath, float currentForwardSpeed)
        {
            fJump3_CurrentPercent = currentDistanceOnPath + currentForwardSpeed;
            fJump3Hight_Interp = JumpFormula(jump3_Condition, fJump3_CurrentPercent);
            // Until the curve first reaches fStartJump3Hight the offset is held there, so a hero
            // already above the base does not sink; starting 0.5 above with High03, whose curve
            // starts at 0.22, the hold lasts until z is about 0.3.
            if (iBeforeJump3_Jump == 0)
            {
                if (fJump3Hight_Interp < fStartJump3Hight)
                {
                    fJump3Hight_Interp = fStartJump3Hight;
                }
                else
                {
                    iBeforeJump3_Jump = 1;
                }
            }
            if (bGroundhit)
            {
                if (fStartHight + fJump3Hight_Interp < fContactPointY)
                {
                    bLeavePlatform = false;
                    // Landing from start-map Step5 sets speed to 0.15 through the start-map
                    // setter, because SetSpeed is ignored there.
                    if (jump3_Condition == JumpConditionsEnum.Jump3_StartMap_Step5)
                    {
                        SetSpeedBInStartMap(0.15f);
                    }
                    SetFrontColiderScale();
                    if (bInWaterEnd)
                    {
                        SetBInWaterEnd(false);
                    }
                    fJump3Hight_Interp = fContactPointY - fStartHight;
                    bInJump3Air = false;
                    bInJump3 = false;
                    if (bDiveFlag == true)
                        return currentDistanceOnPath + currentForwardSpeed;
                    if (bInAwardMoment || bInXiaGu)
                        return currentDistanceOnPath + currentForwardSpeed;
                    if (!inGameScript.IsPlayerHPZero())
                    {
                        if (!inGameScript.bAutoRun)
                            AudioController.Instance.PlayEffect(13000082);
                        animPlayer.DownUseBody();
                        effectController.PlayXiaHuaEffect(2);
                    }
                }
            }
            return currentDistanceOnPath + currentForwardSpeed;
        }

        public float SetJump4NextMidPoint(float currentDistanceOnPath, float currentForwardSpeed)
        {
            // Unlike the other curves, Jump4_High gives an absolute y, compared with the contact
            // directly.
            fJump4_CurrentPercent = currentDistanceOnPath + currentForwardSpeed;
            fJump4Hight_Interp = Jump4_High(fJump4_CurrentPercent);
            if (bGroundhit)
            {
                if (fJump4Hight_Interp < fContactPointY)
                {
                    bLeavePlatform = false;
                    SetFrontColiderScale();
                    if (bInWaterEnd)
                    {
                        SetBInWaterEnd(false);
                    }
                    fJump4Hight_Interp = fContactPointY;
                    bInJump4Air = false;
                    bInJump4 = false;
                    if (bDiveFlag == true)
                        return currentDistanceOnPath + currentForwardSpeed;
                    if (bInAwardMoment || bInXiaGu)
                        return currentDistanceOnPath + currentForwardSpeed;
                    if (!inGameScript.IsPlayerHPZero())
                    {
                        if (!inGameScript.bAutoRun)
                            AudioController.Instance.PlayEffect(13000082);
                        animPlayer.DownUseBody();
                        effectController.PlayXiaHuaEffect(2);
                    }
                }
            }
            return currentDistanceOnPath + currentForwardSpeed;
        }
        /// <summary>
        /// 主动释放跳跃抛物线值的公式.
        /// </summary>
        float JumpFormula(JumpConditionsEnum condition, float z)
        {
            // Returns the height offset above the jump's base for path distance z; only Step4
            // returns an absolute value, the hero's current y, and SetTransform places that step
            // on the contact height instead.
            float result = 0.0f;
            switch (condition)
            {
                case JumpConditionsEnum.Jump1_Speed15:
                    result = -0.0077f * z * z * z - 0.0577f * z * z + 0.5706f * z + 0.1143f;
                    break;
                case JumpConditionsEnum.Jump1_Speed18:
                    result = -0.0030f * z * z * z - 0.0649f * z * z + 0.5613f * z + 0.0947f;
                    break;
                case JumpConditionsEnum.Jump1_Speed21:
                    result = -0.0017f * z * z * z - 0.0523f * z * z + 0.5145f * z + 0.1204f;
                    break;
                case JumpConditionsEnum.Jump1_waterEnd:
                    // The two pieces meet at z 4.55 with values of about -1.06 and -1.05.
                    if (z < 4.55f)
                        result = 0.0153f * z * z * z - 0.3143f * z * z + 0.8797f * z;
                    else
                        result = -0.0264f * z * z - 1.2102f * z + 5f;
                    break;
                case JumpConditionsEnum.Jump1_waterShangPo:
                    result = 0.0172f * z * z * z - 0.3512f * z * z + 1.5865f * z;
                    break;
                case JumpConditionsEnum.Jump1_waterXiaPo:
                    result = 0.0010f * z * z * z - 0.0477f * z * z + 0.2727f * z;
                    break;

                case JumpConditionsEnum.Jump2_Speed15:
                    result = 0.0016f * z * z * z - 0.1305f * z * z + 0.6908f * z + 0.0364f;
                    break;
                case JumpConditionsEnum.Jump2_Speed18:
                    result = 0.0016f * z * z * z - 0.1305f * z * z + 0.6908f * z + 0.0364f;
                    break;
                case JumpConditionsEnum.Jump2_Speed21:
                    result = 0.0016f * z * z * z - 0.1305f * z * z + 0.6908f * z + 0.0364f;
                    break;

                case JumpConditionsEnum.Jump3_Speed15_High03:
                    result = 0.0006f * z * z * z - 0.0909f * z * z + 0.9961f * z + 0.2161f;
                    break;
                case JumpConditionsEnum.Jump3_Speed18_High03:
                    result = 0.0006f * z * z * z - 0.0909f * z * z + 0.9961f * z + 0.2161f;
                    break;
                case JumpConditionsEnum.Jump3_Speed21_High03:
                    result = 0.0006f * z * z * z - 0.0909f * z * z + 0.9961f * z + 0.2161f;
                    break;

                case JumpConditionsEnum.Jump3_Speed15_High05:
                    result = 0.0013f * z * z * z - 0.1041f * z * z + 1.3358f * z + 0.4133f;
                    break;
                case JumpConditionsEnum.Jump3_Speed18_High05:
                    result = 0.0013f * z * z * z - 0.1041f * z * z + 1.3358f * z + 0.4133f;
                    break;
                case JumpConditionsEnum.Jump3_Speed21_High05:
                    result = 0.0013f * z * z * z - 0.1041f * z * z + 1.3358f * z + 0.4133f;
                    break;

                case JumpConditionsEnum.Jump3_Speed15_High08:
                    result = 0.0013f * z * z * z - 0.1059f * z * z + 1.6896f * z + 0.4954f;
                    break;
                case JumpConditionsEnum.Jump3_Speed18_High08:
                    result = 0.0013f * z * z * z - 0.1059f * z * z + 1.6896f * z + 0.4954f;
                    break;
                case JumpConditionsEnum.Jump3_Speed21_High08:
                    result = 0.0013f * z * z * z - 0.1059f * z * z + 1.6896f * z + 0.4954f;
                    break;

                case JumpConditionsEnum.Jump3_Speed15_High10:
                    result = 0.0010f * z * z * z - 0.0901f * z * z + 1.7336f * z + 0.7998f;
                    break;
                case JumpConditionsEnum.Jump3_Speed18_High10:
                    result = 0.0010f * z * z * z - 0.0901f * z * z + 1.7336f * z + 0.7998f;
                    break;
                case JumpConditionsEnum.Jump3_Speed21_High10:
                    result = 0.0010f * z * z * z - 0.0901f * z * z + 1.7336f * z + 0.7998f;
                    break;

                case JumpConditionsEnum.Jump3_StartMap_Step1:
                    // Start-map arcs are parabolas starting at 0; Step1 peaks at about 2.70 near z
                    // 9.26 and returns to 0 at z 18.5.
                    result = -0.0315f * z * z + 0.5832f * z;
                    break;
                case JumpConditionsEnum.Jump3_StartMap_Step2:
                    result = -0.0319f * z * z + 0.769f * z;
                    break;
                case JumpConditionsEnum.Jump3_StartMap_Step3:
                    result = -0.0243f * z * z + 0.566f * z;
                    break;
                case JumpConditionsEnum.Jump3_StartMap_Step4:
                    result = tPlayer.position.y;
                    break;
                case JumpConditionsEnum.Jump3_StartMap_Step5:
                    result = 0.0016f * z * z * z - 0.1305f * z * z + 0.6908f * z;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Jumps the4_ high.
        /// </summary>
        /// <returns>The4 high.</returns>
        public float Jump4_High(float z)
        {
            float result = 0.0f;
            // Parabola starting at -0.27 for z 0 and peaking at about 10.6 near z 8.8.
            result = -0.1402f * z * z + 2.4728f * z - 0.2678f;
            return result;
        }

        #endregion Jump
    }
}

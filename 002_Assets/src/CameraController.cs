/*
 * Drives the main gameplay camera as a per-step state machine, and sets fog, far clip distance,
 * culling mask and field of view for the scene. Callers set boolean flags or an integer state
 * through the public setters. FixedUpdate runs CameraMain_Run while bCameraMove is true: the flags
 * are turned into a state code, and the matching branch eases Camera.main toward a pose built from
 * tPlayer and shared tuning fields. Start must run before any movement, because it caches
 * Camera.main, the Camera on this object and the InGameScript and PlayerController singletons.
 * ReStart resets the same state for a new run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;

namespace lanrivio
{
    /// <summary>
    /// Single scene instance reachable through GetInstance. FixedUpdate only moves the camera after
    /// SetBSwitchTrue or SceneGuideRun has set bCameraMove.
    /// </summary>
    public class CameraController : MonoBehaviour {

        /// <summary>
        /// Distance kept behind the player on z in most states. State 1 eases it back toward
        /// fCameraLerpValueDefault, so a temporary change, such as the +1 in InitSwitchCamera,
        /// decays over time.
        /// </summary>
        public float fCameraLerpValue = 3.5f;
        /// <summary>
        /// Target for fCameraLerpValue; SetBInWuDi switches it between 3.5 and 4.5.
        /// </summary>
        public float fCameraLerpValueDefault = 3.5f;
        /// <summary>
        /// 镜头左右位置偏移，目前接入陀螺仪
        /// </summary>
        public float camera_offsetX = 0;
        /// <summary>
        /// 镜头每次Update的左右偏移
        /// </summary>
        public float offsetX = 0;
        /// <summary>
        /// Height above the player used by most states. The SetCamera_Y_* methods copy it from the
        /// mode-specific values below, together with camera_Angle_X.
        /// </summary>
        public float camera_Y = 2;
        public float camera_Y_Normal = 2;
        public float camera_Y_FuBen = 2;
        /// <summary>
        /// Rate of the x-axis ease in most states. Each step closes Time.deltaTime * camera_X_Lerp
        /// of the remaining gap, so a 0.02 s step with 8 closes 16%.
        /// </summary>
        public float camera_X_Lerp = 8;

        /// <summary>
        /// Target pitch in degrees for the running states.
        /// </summary>
        public float camera_Angle_X = 0;
        public float camera_Angle_X_Normal = 10;
        public float camera_Angle_X_Fuben = 10;

        /// <summary>
        /// Assigned in Awake; with more than one instance, the last one to wake wins.
        /// </summary>
        private static CameraController _instance;

        /// <summary>
        /// Receiver interface for the message that Start sends to this GameObject through
        /// ExecuteEvents.
        /// </summary>
        public interface Do3DSoundSetRemote : IEventSystemHandler
        {
            void DoSet3DSound();
        }

        /// <summary>
        /// Pose of this component's transform, captured in Start so that ReStart can put it back.
        /// </summary>
        [HideInInspector]
        public Vector3 defaultCameraPos;
        [HideInInspector]
        public Vector3 defaultCameraAngle;

        /// <summary>
        /// Gate for CameraMain_Run; it stays false until SetBSwitchTrue or SceneGuideRun sets it.
        /// </summary>
        bool bCameraMove = false;

        public List<Material> skyBoxMaterialList = new List<Material>();

        public Transform tPlayer;
        public Transform fuBenCamera;
        /// <summary>
        /// Camera.main's transform, which the state machine moves; it need not be the same object
        /// as this component's transform.
        /// </summary>
        Transform tCamera;
        /// <summary>
        /// Current state code, chosen by the flags in CameraMain_Run or by SetCameraState. A code
        /// with no branch leaves the camera where it is, although shake still applies.
        /// </summary>
        int iCameraState = 0;
        /// <summary>
        /// Used in place of the player's x and y in state 200.
        /// </summary>
        Vector3 revivePoint;
        
        /// <summary>
        /// Shake amplitude; ShakeCamera decays it to zero.
        /// </summary>
        float fCamShakeImpulse = 0;

        private Camera camera;

        /// <summary>
        /// While true, CameraMain_Run forces state 9 every step.
        /// </summary>
        bool bInVictory = false;

        public Color normalFogColor;
        public Color huoshanFogColor;
        public Color awardMomentFogColor;
        public Color startMapFogColor;
        public List<Color> shuijinFogColor;

        /// <summary>
        /// bFOV arms FieldOfViewLerp, and fFOV is its target in degrees.
        /// </summary>
        bool bFOV = false;
        float fFOV = 55;
        private InGameScript inGameScript;
        private PlayerController playerController;

        private List<Material> tempSkyBoxMaterialList = new List<Material> ();
        

        /// <summary>
        /// Base far clip distance; ViewFuBenTrue adds 15 to it.
        /// </summary>
        float fFarClipPlane = 80;

        /// <summary>
        /// Helpers for the state 888 orbit. InitSwitchCamera creates them once and reuses them on
        /// later calls.
        /// </summary>
        GameObject cameraCenter;
        GameObject cameraCenterCamreaPos;
        GameObject cameraCenterCamreaEul;

        /// <summary>
        /// bCameraSwitch forces state 888, and bAllowSwitchCamera lets the orbit angle advance. The
        /// angle starts at -2 and its speed ramps from 0 to 1.
        /// </summary>
        bool bCameraSwitch = false;
        float fCameraSwitchAngle = 0;
        float fCameraSwitchAngleSpeed = 0;
        bool bAllowSwitchCamera = false;

        /// <summary>
        /// One-shot requests, consumed by the next CameraMain_Run step.
        /// </summary>
        bool resetFuBenCameraPos = false;
        bool resetAwardMomentCameraPos = false;
        
        /// <summary>
        /// Each of these setters changes height and pitch together. The running states read both
        /// every step, so the change is eased in rather than snapped.
        /// </summary>
        public void SetCamera_Y_Normal()
        {
            camera_Y = camera_Y_Normal;

            camera_Angle_X = camera_Angle_X_Normal;
        }
        public void SetCamera_Y_FuBen()
        {
            camera_Y = camera_Y_FuBen;

            camera_Angle_X = camera_Angle_X_Fuben;
        }

        /// <summary>
        /// With the default values this gives a height of 1.5 and a pitch of 8.
        /// </summary>
        public void SetCamera_Y_ReadyEnterFuBen()
        {
            camera_Y = camera_Y_Normal - 0.5f;

            camera_Angle_X = camera_Angle_X_Normal - 2;
        }

        /// <summary>
        /// 镜头左右位置偏移，目前接入陀螺仪
        /// </summary>
        /// <param name="offset"></param>
        public void SetCamera_OffsetX(float offset)
        {
            camera_offsetX = offset;
        }

        void Awake()
        {
            // Runs before any Start, so other components can call GetInstance from their own
            // Start.
            _instance = this;
        }

        public static CameraController GetInstance()
        {
            return _instance;
        }

        void Start()
        {
			// Sends DoSet3DSound to every component on this GameObject that implements
			// Do3DSoundSetRemote; if there is none, nothing is called.
			ExecuteEvents.Execute<Do3DSoundSetRemote>(gameObject, null, (x,y)=> x.DoSet3DSound());

            // Captured before anything below moves the transform.
            defaultCameraPos = transform.position;
            defaultCameraAngle = transform.localEulerAngles;

            // InitParameter overwrites the tuning fields with fixed defaults, so values edited in
            // the Inspector for them do not survive Start.
            InitParameter();

            SetCamera_Y_Normal();

            ViewFuBenCamera(false);

            tCamera = Camera.main.transform;
            // InitParameter left the state at 0; state 3 is the default follow mode.
            iCameraState = 3;
            fCamShakeImpulse = 0;

            camera_offsetX = 0;
            offsetX = 0;
            
            // The fog, clip and FOV setters and ReStart all use this Camera, so a Camera must
            // exist on this GameObject.
            camera = this.transform.GetComponent<Camera>();

            InitCameraState();

            // FixedUpdate and Update dereference inGameScript, so they depend on Start having run.
            inGameScript = InGameScript.GetInstance();
            playerController = PlayerController.GetInstance ();

            ChangeSkyBoxMaterial();

            // In auto-run mode the intro orbit starts by itself three seconds later. Invoke finds
            // the method by its name string, so renaming SetBSwitchTrue breaks this call.
            if (InGameScript.GetInstance().bAutoRun)
            {
                Invoke("SetBSwitchTrue", 3);
            }
        }

        /// <summary>
        /// Resets tuning values and per-run flags. It does not touch the transform, the camera
        /// settings or the helper objects.
        /// </summary>
        void InitParameter()
        {
            fCameraLerpValueDefault = 3.5f;
            fCameraLerpValue = fCameraLerpValueDefault;
            camera_offsetX = 0;
            offsetX = 0;
            camera_Y = 2;
            camera_Y_Normal = 2;
            camera_Y_FuBen = 2;
            camera_X_Lerp = 8;
            camera_Angle_X = 0;
            camera_Angle_X_Normal = 10;
            camera_Angle_X_Fuben = 10;

            iCameraState = 0;
            bInVictory = false;
            fCamShakeImpulse = 0;
            bFOV = false;
            fFOV = 55;
            bCameraSwitch = false;
            bCameraMove = false;
            bInWuDi = false;
            bStep_Start = false;
            bWater_End = false;
            bWater_ShangPo = false;
            bWater_XiaPo = false;
        }

        /// <summary>
        /// Repeats Start's resets, then returns this transform to the captured pose. It also hides
        /// layer 19, hides fuBenCamera, restores normal fog and far clip, and sets a 55°
        /// field-of-view target. InitParameter clears bCameraMove, so the camera stays still until
        /// a start call.
        /// </summary>
        public void ReStart()
        {
            InitParameter();

            SetCamera_Y_Normal();

            ViewFuBenCamera(false);

            iCameraState = 3;
            fCamShakeImpulse = 0;

            camera_offsetX = 0;
            offsetX = 0;

            InitCameraState();

            transform.position = defaultCameraPos;
            transform.localEulerAngles = defaultCameraAngle;

            ViewFuBenFalse();
            SetNormalFog();
            SetNormalFarClipPlane();
            SetFieldofViewNormal();
        }

        /// <summary>
        /// Sets 150, against 80 by default; SetNormalFarClipPlane undoes it.
        /// </summary>
        public void SetAwardMomentFarClipPlane()
        {
            camera.farClipPlane = 150;
        }

        public void SetNormalFarClipPlane()
        {
            camera.farClipPlane = fFarClipPlane;
        }

        void InitCameraState()
        {
            camera.farClipPlane = fFarClipPlane;
        }
        public void ViewFuBenCamera(bool b)
        {
            fuBenCamera.gameObject.SetActive(b);
        }
        public void ViewFuBenFalse()
        {
            // Clears bit 19 of the mask, so objects on layer 19 are not drawn.
            camera.cullingMask &= ~(1 << 19);

            camera.farClipPlane = fFarClipPlane;
        }
        public void ViewFuBenTrue()
        {
            // Sets bit 19 so that layer 19 is drawn, and raises the far clip to fFarClipPlane +
            // 15, which is 95 with the default 80.
            camera.cullingMask |= (1 << 19);

            camera.farClipPlane = fFarClipPlane + 15;
        }
        /// <summary>
        /// Fog mode and density are set for every id, but only ids 1 and 2 change the color; any
        /// other id keeps the previous fog color.
        /// </summary>
        public void SetFuBenFog(int iFuBenTypeId)
        {
            RenderSettings.fog = true;
            RenderSettings.fogMode = FogMode.Exponential;
            RenderSettings.fogDensity = 0.02f;

            if (iFuBenTypeId == 1)
            {
                RenderSettings.fogColor = huoshanFogColor;
            }

            if (iFuBenTypeId == 2)
            {
                // Picks a random entry on each call. The int overload of Random.Range excludes the
                // upper bound, so every index can be chosen. The list must hold at least one
                // color: Random.Range(0, 0) returns 0, and indexing an empty list throws.
                RenderSettings.fogColor = shuijinFogColor[UnityEngine.Random.Range(0, shuijinFogColor.Count)];
            }
        }

        /// <summary>
        /// Public for tuning; only SetStartMapFog reads it.
        /// </summary>
        public float startMapFogDensityValue = 0.02f;

        public void SetStartMapFog()
        {
            RenderSettings.fog = true;
            RenderSettings.fogMode = FogMode.Exponential;
            RenderSettings.fogDensity = startMapFogDensityValue;
            RenderSettings.fogColor = startMapFogColor;
        }

        public void SetAwardMomentFog()
        {
            RenderSettings.fog = true;
            RenderSettings.fogMode = FogMode.Exponential;
            // Uses a thinner density (0.006) than the other presets, which use 0.02 by default.
            RenderSettings.fogDensity = 0.006f;
            RenderSettings.fogColor = awardMomentFogColor;
        }

        public void SetNormalFog()
        {
            RenderSettings.fog = true;
            RenderSettings.fogMode = FogMode.Exponential;
            RenderSettings.fogColor = normalFogColor;
            RenderSettings.fogDensity = 0.02f;
        }


        public void ChangeSkyBoxMaterial()
        {
        }

        /// <summary>
        /// 开关雾效
        /// </summary>
        /// <param name="b"></param>
        public void SetFogView(bool b)
        {
            // Toggles fog only; mode, density and color stay as the last preset left them.
            RenderSettings.fog = b;
        }

        /// <summary>
        /// Both FOV setters only arm FieldOfViewLerp. FixedUpdate eases toward the target even
        /// while bCameraMove is false.
        /// </summary>
        public void SetFieldofViewVictory()
        {
            bFOV = true;
            fFOV = 65;
        }

        public void SetFieldofViewNormal()
        {
            bFOV = true;
            fFOV = 55;
        }

        public void SetBSwitchFalse()
        {
            // Stops forcing state 888, but iCameraState keeps the value 888 until something else
            // sets a state.
            bCameraSwitch = false;
        }

        /// <summary>
        /// Tells StartMapCameraController to detect its camera point, starts camera movement and
        /// the game, builds the orbit helpers, then lets the orbit angle advance. InitSwitchCamera
        /// must come before SetBAllowSwitchCamera(true), because state 888 uses the objects it
        /// creates.
        /// </summary>
        public void SetBSwitchTrue()
        {
            StartMapCameraController.GetInstance().DetectCameraPoint(true);

            bCameraMove = true;
            inGameScript.LaunchGame();

            InitSwitchCamera();

            SetBAllowSwitchCamera(true);
        }

        public void SetBAllowSwitchCamera(bool b)
        {
           bAllowSwitchCamera = b;
        }

        void InitSwitchCamera()
        {
            bCameraSwitch = true;

            // Player input is switched off during the orbit, and the player moves at a fixed low
            // speed.
            playerController.SetControlsEnabled(false);
            playerController.GetAnimPlayer().Speed(0.7f);

            SetStartMapFog();

            playerController.SetSpeedNotLerp(0.03f);

            // Created only on the first call; later calls reuse and reposition them.
            if (cameraCenter == null)
            {
                cameraCenter = new GameObject();
                cameraCenter.name = "cameraCenter";
                // Parented to the player so the pivot follows the run. Turning its yaw swings the
                // child created below around the player.
                cameraCenter.transform.parent = tPlayer;

                cameraCenterCamreaPos = new GameObject();
                cameraCenterCamreaPos.name = "cameraCenterCamreaPos";
                cameraCenterCamreaPos.transform.parent = cameraCenter.transform;

                cameraCenterCamreaEul = new GameObject();
                // Not parented. Each state 888 step moves it to the camera and points it at the
                // player, so its yaw and roll can be read.
                cameraCenterCamreaEul.name = "cameraCenterCamreaEur";
            }

            // Starts slightly below zero, so a short time passes before the pivot turns.
            fCameraSwitchAngle = -2;

            cameraCenter.transform.position = tPlayer.position;
            cameraCenter.transform.localEulerAngles = Vector3.zero;

            // The z argument adds 1 to fCameraLerpValue and uses the new value. With 3.5, the
            // child gets world z 4.5, and fCameraLerpValue stays at 4.5 until state 1 eases it
            // back to the default.
            cameraCenterCamreaPos.transform.position = new Vector3(tCamera.position.x, camera_Y - 0.5f, fCameraLerpValue += 1);
            cameraCenterCamreaEul.transform.position = tCamera.position;

            fCameraSwitchAngleSpeed = 0;
        }

        /// <summary>
        /// Both reset requests take effect on the next CameraMain_Run step.
        /// </summary>
        public void ResetFuBenCameraPos()
        {
            resetFuBenCameraPos = true;
        }

        public void ResetAwardMomentCameraPos()
        {
            resetAwardMomentCameraPos = true;
        }

        /// <summary>
        /// Sets a fixed pose on this component's transform for the scene guide.
        /// </summary>
        public void SceneGuideStartCameraPos()
        {
            transform.position = new Vector3(0, 2, -4);
            transform.localEulerAngles = new Vector3(10, 0, 0);
        }

        /// <summary>
        /// Starts movement without the orbit: bCameraSwitch is cleared, so state 888 is not forced.
        /// </summary>
        public void SceneGuideRun()
        {
            bCameraSwitch = false;

            bCameraMove = true;
            inGameScript.LaunchGame();
            inGameScript.ViewHP();
        }


        /// <summary>
        /// Each call moves the FOV by 2 × deltaTime of the gap, snaps once within 1 degree, then
        /// disarms. Going from 55 toward 65 with a 0.02 s step, the first call reaches 55.4.
        /// </summary>
        void FieldOfViewLerp()
        {
            camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, fFOV, Time.deltaTime * 2);

            if (Mathf.Abs(camera.fieldOfView - fFOV) < 1)
            {
                camera.fieldOfView = fFOV;
                bFOV = false;
            }
        }

        public void SetBInVictory(bool b)
        {
            bInVictory = b;
        }

        /// <summary>
        /// While any flag checked in CameraMain_Run is true, that flag overwrites this value.
        /// </summary>
        public void SetCameraState(int i)
        {
            iCameraState = i;
        }

        public void SetRevivePoint(Vector3 vec3)
        {
            revivePoint = vec3;
        }

        void CameraMain_Run()
        {
            // Smooths the lateral offset every step in every state, so the running states can add
            // it to the player's x.
            offsetX = Mathf.Lerp(offsetX, camera_offsetX, Time.deltaTime * 3);

            // The flags are checked in order, and each overwrites the last. The final priority is
            // bCameraSwitch, then bStep_Start, bWater_End, bWater_XiaPo, bWater_ShangPo and
            // bInVictory. Clearing a flag does not restore the earlier state; iCameraState keeps
            // the last value set.
            if (bInVictory)
            {
                 SetCameraState(9);
            }

            if (bWater_ShangPo)
            {
                SetCameraState(4501);
            }

            if (bWater_XiaPo)
            {
                SetCameraState(4502);
            }

            if (bWater_End)
            {
                SetCameraState(4503);
            }
            if (bStep_Start)
            {
                SetCameraState(4601);
            }

            if (bCameraSwitch)
            {
                SetCameraState(888);
            }

            // A reset request replaces the whole state step for this frame, shake included. If
            // both requests are pending, the FuBen one runs first and the other waits a step.
            if (resetFuBenCameraPos)
            {
                resetFuBenCameraPos = false;

                // Both branches give the camera's x minus the anchor's x, with the sign kept. With
                // the anchor at x 2, a camera at x 5 gives 3 and a camera at x 1 gives -1. y is
                // also made relative to GetFuBenPos, and z is left unchanged.
                if (tCamera.transform.position.x > inGameScript.GetFuBenPos().x)
                {
                    tCamera.transform.position = new Vector3(Mathf.Abs(tCamera.transform.position.x - inGameScript.GetFuBenPos().x), tCamera.transform.position.y - inGameScript.GetFuBenPos().y, tCamera.transform.position.z);
                }
                else
                {
                    tCamera.transform.position = new Vector3(-Mathf.Abs(tCamera.transform.position.x - inGameScript.GetFuBenPos().x), tCamera.transform.position.y - inGameScript.GetFuBenPos().y, tCamera.transform.position.z);
                }
            }
            else if (resetAwardMomentCameraPos)
            {
                resetAwardMomentCameraPos = false;

                // Applies the same relative shift as above, measured against GetAwardMomentPos.
                if(tCamera.transform.position.x > inGameScript.GetAwardMomentPos().x)
                {
                    tCamera.transform.position = new Vector3(Mathf.Abs(tCamera.transform.position.x - inGameScript.GetAwardMomentPos().x), tCamera.transform.position.y - inGameScript.GetAwardMomentPos().y, tCamera.transform.position.z);
                }
                else
                {
                    tCamera.transform.position = new Vector3(-Mathf.Abs(tCamera.transform.position.x - inGameScript.GetAwardMomentPos().x), tCamera.transform.position.y - inGameScript.GetAwardMomentPos().y, tCamera.transform.position.z);
                }
            }
            else
            {
                // Orbit speed rises by 0.5 per second up to 1, and the angle grows by 80 × speed
                // degrees per second. Starting from -2, the ramp adds 80° in the first 2 s. About
                // 1.3 s more at 80°/s passes 179°, so the turn takes roughly 3.3 s.
                if (iCameraState == 888)
                {
                    if (bAllowSwitchCamera)
                    {
                        fCameraSwitchAngleSpeed += Time.deltaTime * 0.5f;
                        fCameraSwitchAngleSpeed = Mathf.Clamp(fCameraSwitchAngleSpeed, 0, 1);
                        fCameraSwitchAngle += Time.deltaTime * 80 * fCameraSwitchAngleSpeed;
                        if (fCameraSwitchAngle > 0)
                        {
                            // Past 179° the advance stops, and the block below eases the yaw to
                            // 180.
                            if (fCameraSwitchAngle > 179)
                            {
                                bAllowSwitchCamera = false;
                            }
                            else
                            {
                                cameraCenter.transform.localEulerAngles = new Vector3(0, fCameraSwitchAngle, 0);
                            }
                        }

                        // Keeps the orbiting child facing the pivot as it moves.
                        cameraCenterCamreaPos.transform.LookAt(cameraCenter.transform);
                    }

                    if (fCameraSwitchAngle > 179)
                    {
                        cameraCenter.transform.localEulerAngles = new Vector3(0, Mathf.Lerp(cameraCenter.transform.localEulerAngles.y, 180, Time.deltaTime * 2), 0);
                    }

                    // The camera copies yaw and roll from the helper aimed at the player, and
                    // eases its pitch toward 10 separately.
                    cameraCenterCamreaEul.transform.position = tCamera.position;
                    cameraCenterCamreaEul.transform.LookAt(tPlayer);

                    tCamera.localEulerAngles = new Vector3(Mathf.Lerp(tCamera.localEulerAngles.x, 10, Time.deltaTime * 2), cameraCenterCamreaEul.transform.localEulerAngles.y, cameraCenterCamreaEul.transform.localEulerAngles.z);

                    // The camera follows the orbiting child, faster on x and z (rate 8) than on y
                    // (rate 3).
                    tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, cameraCenterCamreaPos.transform.position.x, Time.deltaTime * 8), Mathf.Lerp(tCamera.position.y, cameraCenterCamreaPos.transform.position.y, Time.deltaTime * 3), Mathf.Lerp(tCamera.position.z, cameraCenterCamreaPos.transform.position.z, Time.deltaTime * 8));
                }

                //掉下悬崖
                if (iCameraState == 200)
                {
                    // Follows revivePoint instead of the player for x and y; z is snapped to the
                    // player's z minus the distance.
                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tCamera.localEulerAngles.x, camera_Angle_X, Time.deltaTime * 3), 0, 0);
                    tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, revivePoint.x + offsetX, Time.deltaTime * camera_X_Lerp), Mathf.Lerp(tCamera.position.y, revivePoint.y + camera_Y, Time.deltaTime * 4), tPlayer.position.z - fCameraLerpValue);
                }

                if (iCameraState == 201)
                {
                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tCamera.localEulerAngles.x, camera_Angle_X, Time.deltaTime * 3), 0, 0);
                    tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp), Mathf.Lerp(tCamera.position.y, tPlayer.position.y + camera_Y, Time.deltaTime * 4), tPlayer.position.z - fCameraLerpValue);
                }

                //跑
                if (iCameraState == 1)
                {
                    // localEulerAngles.x lies in 0..360, so values above 180 are made negative
                    // before the lerp. For example, 355 becomes -5 and eases up through 0 to 10,
                    // instead of down through 180.
                    float tempX = tCamera.localEulerAngles.x;
                    if (tempX > 180)
                        tempX = tempX - 360;
                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tempX, camera_Angle_X, Time.deltaTime * 3), 0, 0);

                    // Eases the distance back to the default after changes such as SetBInWuDi or
                    // InitSwitchCamera.
                    if (fCameraLerpValueDefault != fCameraLerpValue)
                    {
                        fCameraLerpValue = Mathf.Lerp(fCameraLerpValue, fCameraLerpValueDefault, Time.deltaTime * 2);
                    }

                    // Height follows the player's contact point from PlayerController, not the
                    // transform's y.
                    tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp),
                        Mathf.Lerp(tCamera.position.y, playerController.GetContactPointY() + camera_Y, Time.deltaTime * 4),
                        Mathf.Lerp(tCamera.position.z, tPlayer.position.z - fCameraLerpValue, Time.deltaTime * 8));
                }

                if (iCameraState == 3)
                {
					float tempX = tCamera.localEulerAngles.x;
					if (tempX > 180)
						tempX = tempX - 360;
					tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tempX, camera_Angle_X, Time.deltaTime * 3), 0, 0);

                    // Same as state 1, except height is the player's y + camera_Y - 0.5 at a
                    // faster rate, and the distance is not eased toward its default.
                    tCamera.position = new Vector3(
                        Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp),
                        Mathf.Lerp(tCamera.position.y, tPlayer.position.y + camera_Y - 0.5f, Time.deltaTime * 10),
                        Mathf.Lerp(tCamera.position.z, tPlayer.position.z - fCameraLerpValue, Time.deltaTime * 8));
                }

                if (iCameraState == 5)
                {
                    // The helpers are shared with state 6 and created by whichever of the two
                    // states runs first; they are not destroyed here.
                    if (xiaGu_CameraPoint == null)
                    {
                        xiaGu_CameraPoint = new GameObject();
                        xiaGu_CameraPoint.name = "xiaGu CameraPoint";

                        xiaGu_CameraPos = new GameObject();
                        xiaGu_CameraPos.name = "xiaGu_CameraPos";

                        xiaGu_CameraPoint.transform.position = CheckPointsMain.GetInstance().GetCurrentMidPoint_Interp();
                        xiaGu_CameraPoint_offset = 0;
                    }

                    xiaGu_CameraPos.transform.position = tCamera.position;

                    // Smooths the swipe-driven offset, scaled by 0.4, and applies it along the
                    // player rotation's right vector. It is added to the interpolated mid point,
                    // which becomes the look-at target.
                    xiaGu_CameraPoint_offset = Mathf.Lerp(xiaGu_CameraPoint_offset, SwipeControls.GetInstance().XiaGuOffset() * 0.4f, Time.deltaTime * 5);
                    Vector3 xiaGu_CameraPoint_offset_C = playerController.tPlayerRotation.right * xiaGu_CameraPoint_offset;
                    Vector3 xiaGu_CameraPoint_Target_Pos = CheckPointsMain.GetInstance().GetCurrentMidPoint_Interp() + xiaGu_CameraPoint_offset_C;

                    xiaGu_CameraPoint.transform.position = xiaGu_CameraPoint_Target_Pos;

                    xiaGu_CameraPos.transform.LookAt(xiaGu_CameraPoint.transform);

                    // Yaw and roll are copied straight from the helper; only pitch is eased.
                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tCamera.localEulerAngles.x, xiaGu_CameraPos.transform.localEulerAngles.x, Time.deltaTime * 4), xiaGu_CameraPos.transform.localEulerAngles.y, xiaGu_CameraPos.transform.localEulerAngles.z);

                    // A zero vector from GetCameraPos_XiaGu selects the fallback below. Both
                    // branches follow 40% of the player's x offset from the mid point.
                    if (CheckPointsMain.GetInstance().GetCameraPos_XiaGu() != Vector3.zero)
                    {
                        tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, CheckPointsMain.GetInstance().GetCameraPos_XiaGu().x + (tPlayer.position.x - CheckPointsMain.GetInstance().GetCurrentMidPoint_Interp().x) * 0.4f, Time.deltaTime * 5),
                        Mathf.Lerp(tCamera.position.y, tPlayer.position.y + camera_Y, Time.deltaTime * 5),
                        Mathf.Lerp(tCamera.position.z, CheckPointsMain.GetInstance().GetCameraPos_XiaGu().z, Time.deltaTime * 5));
                    }
                    else
                    {
                        // In the fallback, z sits fCameraLerpValue behind the player along the
                        // player rotation's forward vector.
                        tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, CheckPointsMain.GetInstance().GetCurrentMidPoint_Interp().x + (tPlayer.position.x - CheckPointsMain.GetInstance().GetCurrentMidPoint_Interp().x) * 0.4f, Time.deltaTime * 5),
                        Mathf.Lerp(tCamera.position.y, tPlayer.position.y + camera_Y, Time.deltaTime * 5),
                        Mathf.Lerp(tCamera.position.z, tPlayer.position.z - (fCameraLerpValue * playerController.tPlayerRotation.forward).z, Time.deltaTime * 5));
                    }
                }

                //引怪
                if (iCameraState == 6)
                {
                    // If state 5 created the helpers first, the point keeps its last position
                    // instead of starting at the player.
                    if (xiaGu_CameraPoint == null)
                    {
                        xiaGu_CameraPoint = new GameObject();
                        xiaGu_CameraPoint.name = "xiaGu CameraPoint";

                        xiaGu_CameraPos = new GameObject();
                        xiaGu_CameraPos.name = "xiaGu_CameraPos";

                        xiaGu_CameraPoint.transform.position = tPlayer.position;
                    }

                    xiaGu_CameraPos.transform.position = tCamera.position;

                    xiaGu_CameraPoint.transform.position = new Vector3(Mathf.Lerp(xiaGu_CameraPoint.transform.position.x, tPlayer.position.x, Time.deltaTime * 5),
                        Mathf.Lerp(xiaGu_CameraPoint.transform.position.y, tPlayer.position.y, Time.deltaTime * 5),
                        Mathf.Lerp(xiaGu_CameraPoint.transform.position.z, tPlayer.position.z, Time.deltaTime * 5));

                    xiaGu_CameraPos.transform.LookAt(xiaGu_CameraPoint.transform);

                    // Position uses the same formula as state 3, and this branch does not set the
                    // camera's rotation.
                    tCamera.position = new Vector3(
                        Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp),
                        Mathf.Lerp(tCamera.position.y, tPlayer.position.y + camera_Y - 0.5f, Time.deltaTime * 10),
                        Mathf.Lerp(tCamera.position.z, tPlayer.position.z - fCameraLerpValue, Time.deltaTime * 8));
                }


                //攀岩
                if (iCameraState == 4)
                {
                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tCamera.localEulerAngles.x, camera_Angle_X, Time.deltaTime * 3), 0, 0);
                    // Height is held where it was while x and z follow.
                    tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp), tCamera.position.y, Mathf.Lerp(tCamera.position.z, tPlayer.position.z - fCameraLerpValue, Time.deltaTime * 8));
                }

                //胜利
                if (iCameraState == 9)
                {
                    // Pitch eases to 0, the camera sits 1 unit lower than camera_Y, and z is
                    // snapped.
                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tCamera.localEulerAngles.x, 0, Time.deltaTime * 4), 0, 0);
                    tCamera.position = new Vector3(
                        Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp), 
                        Mathf.Lerp(tCamera.position.y, tPlayer.position.y + camera_Y - 1, Time.deltaTime * 3), 
                        tPlayer.position.z - fCameraLerpValue);
                }

                //上坡
                if (iCameraState == 4501)
                {
                    float tempX = tCamera.localEulerAngles.x;
                    if (tempX > 180)
                        tempX = tempX - 360;

                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tempX, shangPo_AngleX, Time.deltaTime * 5), 0, 0);
                    // On the ground, height follows the contact point plus shangPo_Hight. In the
                    // air it uses the player's y + shangPo_Hight - 0.8.
                    if (!playerController.BInJump2Air())
                    {
                        tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp),
                            Mathf.Lerp(tCamera.position.y, playerController.GetContactPointY() + shangPo_Hight, Time.deltaTime * 4),
                            Mathf.Lerp(tCamera.position.z, tPlayer.position.z - shangPo_DistanceZ, Time.deltaTime * 8));
                    }
                    else
                    {
                        tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp),
                            Mathf.Lerp(tCamera.position.y, tPlayer.position.y + shangPo_Hight - 0.8f, Time.deltaTime * 4),
                            Mathf.Lerp(tCamera.position.z, tPlayer.position.z - shangPo_DistanceZ, Time.deltaTime * 8));
                    }
                }

                //下坡
                if (iCameraState == 4502)
                {
                    // Pitch changes only when xiaPo_AngleX is positive; otherwise the current
                    // pitch is kept.
                    if (xiaPo_AngleX > 0)
                        tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tCamera.localEulerAngles.x, xiaPo_AngleX, Time.deltaTime * 5), 0, 0);
                    if (!playerController.BInJump2Air())
                    {
                        tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp),
                            Mathf.Lerp(tCamera.position.y, playerController.GetContactPointY() + xiaPo_Hight, Time.deltaTime * 4),
                            Mathf.Lerp(tCamera.position.z, tPlayer.position.z - xiaPo_DistanceZ, Time.deltaTime * 8));
                    }
                    else
                    {
                        tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp),
                            Mathf.Lerp(tCamera.position.y, tPlayer.position.y + shangPo_Hight - 0.8f, Time.deltaTime * 4),
                            Mathf.Lerp(tCamera.position.z, tPlayer.position.z - xiaPo_DistanceZ, Time.deltaTime * 8));
                    }
                }

                //水晶矿结束，出水面
                if (iCameraState == 4503)
                {
                    float tempX = tCamera.localEulerAngles.x;
                    if (tempX > 180)
                        tempX = tempX - 360;
                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tempX, 40, Time.deltaTime * 5), 0, 0);
                    // waterEndTempCameraY starts at 0, since SetBWater_End resets it, and eases
                    // toward 1.5 by deltaTime per step, so the camera lowers gradually. With a
                    // 0.02 s step it reaches 0.03 after one step.
                    waterEndTempCameraY = Mathf.Lerp(waterEndTempCameraY, waterEndCameraY, Time.deltaTime * 1);
                    tCamera.position = new Vector3(Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * camera_X_Lerp),
                        Mathf.Lerp(tCamera.position.y, tPlayer.position.y + camera_Y - waterEndTempCameraY, Time.deltaTime * 3),
                        Mathf.Lerp(tCamera.position.z, tPlayer.position.z - fCameraLerpValue - 0.5f, Time.deltaTime * 8));
                }

                //起步
                if (iCameraState == 4601)
                {
                    // All three axes ease at the same slow rate of 3.
                    tCamera.rotation = Quaternion.Euler(Mathf.Lerp(tCamera.localEulerAngles.x, camera_Angle_X, Time.deltaTime * 3), 0, 0);
                    tCamera.position = new Vector3(
                        Mathf.Lerp(tCamera.position.x, tPlayer.position.x + offsetX, Time.deltaTime * 3),
                        Mathf.Lerp(tCamera.position.y, tPlayer.position.y + camera_Y - 0.5f, Time.deltaTime * 3),
                        Mathf.Lerp(tCamera.position.z, tPlayer.position.z - fCameraLerpValue, Time.deltaTime * 3));
                }

                //死亡，摄像机要向上偏移
                if (iCameraState == 100)
                {
                    // Position is snapped each step to player + (0, 1.5, -2); only pitch eases,
                    // toward 20.
                    tCamera.position = tPlayer.position + new Vector3(0, 0.5f, -2);
                    tCamera.position += new Vector3(0, 1, 0);
                    tCamera.localEulerAngles = new Vector3(Mathf.Lerp(tCamera.localEulerAngles.x, 20, Time.deltaTime * 3), tCamera.localEulerAngles.y, tCamera.localEulerAngles.z);
                }


                // Applied after the state pose, so the random offset becomes the starting point of
                // the next step's lerp.
                if(fCamShakeImpulse > 0)
                    ShakeCamera();
            }
        }


        /// <summary>
        /// These flags are set from outside through the setters below and turned into state codes
        /// in CameraMain_Run.
        /// </summary>
        bool bStep_Start = false;

        /// <summary>
        /// Full drop used in state 4503; waterEndTempCameraY eases toward it.
        /// </summary>
        float waterEndCameraY = 1.5f;
        float waterEndTempCameraY = 0;

        bool bWater_ShangPo = false;
        bool bWater_XiaPo = false;
        bool bWater_End = false;

        /// <summary>
        /// Pose tuning for states 4501 and 4502: pitch, height above the ground contact point, and
        /// distance behind the player.
        /// </summary>
        public float shangPo_AngleX = 0;
        public float shangPo_Hight = 1;
        public float shangPo_DistanceZ = 2;

        public float xiaPo_AngleX = 0;
        public float xiaPo_Hight = 1;
        public float xiaPo_DistanceZ = 2;

        /// <summary>
        /// Lets SetBInWuDi ignore repeated true calls.
        /// </summary>
        bool bInWuDi = false;

        //小谷调整起点
        GameObject xiaGu_CameraPoint;
        /// <summary>
        /// Helpers for states 5 and 6: a look-at target, and a probe placed at the camera to read
        /// the angles toward that target.
        /// </summary>
        GameObject xiaGu_CameraPos;
        float xiaGu_CameraPoint_offset = 0;

        public void SetBWater_ShangPo(bool b)
        { 
            bWater_ShangPo = b;
        }

        public void SetBWater_XiaPo(bool b)
        {
            bWater_XiaPo = b;
        }

        /// <summary>
        /// Resets the eased drop, so each entry into state 4503 starts from the normal height.
        /// </summary>
        public void SetBWater_End(bool b)
        {
            bWater_End = b;
            waterEndTempCameraY = 0;
        }

        public void SetBStep_Start(bool b)
        {
            bStep_Start = b;
        }

        void FixedUpdate()
        {
			// State 200 keeps moving while the game is paused; every other state freezes, and so
			// does the FOV ease.
			if (inGameScript.IsGamePaused() && iCameraState != 200)
				return;

            // Runs in the fixed step, so Time.deltaTime inside the lerps is the fixed timestep.
            if(bCameraMove)
                CameraMain_Run();

            if(bFOV)
                FieldOfViewLerp();
        }

        void Update()
        {
			// The HP check runs every frame, but only while unpaused and while GetReviveStatus is
			// true.
			if (inGameScript.IsGamePaused() || !inGameScript.GetReviveStatus())
				return;

			// Sets state 100 each frame while HP is zero. A flag still true in CameraMain_Run
			// replaces it on the next fixed step.
			if (inGameScript.IsPlayerHPZero())
				SetCameraState(100);
		}

        public void SetBInWuDi(bool b)
        {
            // A second true call returns early; a false call is always applied.
            if (bInWuDi && b == true) return;

            if (b)
            {
                bInWuDi = true;
                // Changes only the target; state 1 eases fCameraLerpValue toward it.
                fCameraLerpValueDefault = 4.5f;
            }
            else
            {
                bInWuDi = false;
                fCameraLerpValueDefault = 3.5f;
            }
        }

        private Vector3 RotateAlongY(Vector3 inputVector, float angletoRotate)
        {
            Vector3 output = Vector3.zero;

            angletoRotate /= 57.3f;
            output.x = Mathf.Cos(-angletoRotate) * inputVector.x - Mathf.Sin(-angletoRotate) * inputVector.z;
            output.z = Mathf.Sin(-angletoRotate) * inputVector.x + Mathf.Cos(-angletoRotate) * inputVector.z;

            return output;
        }

        public void SetCameraShakeImpulseValue(int iShakeValue)
        {
            // Values 1 through 5 map to 0.1 through 0.5. Any other value leaves the current
            // amplitude unchanged, including a shake already in progress.
            if(iShakeValue == 1)
                fCamShakeImpulse = 0.1f;
            else if(iShakeValue == 2)
                fCamShakeImpulse = 0.2f;
            else if(iShakeValue == 3)
                fCamShakeImpulse = 0.3f;
            else if(iShakeValue == 4)
                fCamShakeImpulse = 0.4f;
            else if(iShakeValue == 5)
                fCamShakeImpulse = 0.5f;
        }

        private void ShakeCamera()
        {
            // Jitters y and z by up to ±amplitude; x is not touched.
            tCamera.position = new Vector3(tCamera.position.x, tCamera.position.y + UnityEngine.Random.Range(-fCamShakeImpulse, fCamShakeImpulse), tCamera.position.z + UnityEngine.Random.Range(-fCamShakeImpulse, fCamShakeImpulse));
            // The amplitude shrinks by 4 × deltaTime of itself each step. From 0.5 with a 0.02 s
            // step it drops 8% per step and reaches the 0.01 cutoff after about 47 steps, near
            // 0.94 s.
            fCamShakeImpulse -= Time.deltaTime * fCamShakeImpulse * 4;
            if(fCamShakeImpulse < 0.01f)
                fCamShakeImpulse = 0;
        }
    }
}

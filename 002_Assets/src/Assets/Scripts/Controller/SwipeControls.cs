/*
 * Reads mouse or touch input each frame into three independent trackers. A click state machine
 * reports single and double taps that move less than 10 pixels on each axis. A swipe tracker
 * classifies a drag as Jump, Duck, Left or Right once it is longer than Screen.width / 25. A
 * coroutine turns the pointer's horizontal position into an offset while the player is in the
 * XiaGu state. Swipes wait in a field until GetSwipeDirection consumes them, while clicks act at
 * once through summon events and summon attacks. Update does nothing while the game is paused
 * unless the scene guide is active.
 */
using UnityEngine;
using System.Collections;


namespace lanrivio
{
	// Script to detect swipes till a certain limit.
	// A swipe counts once its length exceeds Screen.width / fSensitivity.

	public class SwipeControls : MonoBehaviour
	{
		public bool bCreateAwardMoment = false;
		/// <summary>
		/// Set in Awake by the most recently awakened instance; the static SetGuiDoubleClick
		/// dereferences it, so it must not run before Awake.
		/// </summary>
		private static SwipeControls _instance;
		float fSensitivity = 25;
		/// <summary>
		/// Click states: 0 idle, 1 first press down, 2 first tap accepted and awaiting a second
		/// press, 3 second press down and awaiting release.
		/// </summary>
		int iClickFlag = 0;
		float fSingleSensitivity = 10;
		/// <summary>
		/// Both windows are in seconds and measured from the first press stored in fClickStartTime.
		/// </summary>
		float fSingleClickSpaceTime = 0.2f;
		float fDoubleClickSpaceTime = 0.4f;
		float fClickStartTime = 0;
		bool bSingleClick = false;
		bool bDoubleClick = false;
		bool bAllowDoubleClick = false;
		
		float fInitialX;
		float fInitialY;
		float fFinalX;
		float fFinalY;
		float inputX;
		float inputY;
		float slope;
		float fDistance;
		int iTouchStateFlag; //if a touch input is held, this flag is set
		SwipeDirection sSwipeDirection;
		bool isPause = false;

		bool bMouseDown = false;							// 判断鼠标是否被按下
		float fXiaGuOffset = 0f;
		float fPreMousePos_x = 0;							// 前一个鼠标位置
		float fCurMousePos_x = 0;						// 当前鼠标位置
		bool bMouseDontMove = false;
		
		float fSingleClickInitialX;
		float fSingleClickInitialY;
		float fSingleClickFinalX;
		float fSingleClickFinalY;

		float fDoubleClickInitialX;
		float fDoubleClickInitialY;
		float fDoubleClickFinalX;
		float fDoubleClickFinalY;
		

		/// <summary>
		/// Dividing line between steep and shallow swipes: an absolute dy/dx above 1.5 (about 56
		/// degrees from horizontal) counts as vertical.
		/// </summary>
		float slopeValue = 1.5f;

		SkillController skillController;
		SummonController summonController;
		InGameScript inGameScript;
		MapController mapController;
		PlayerController playerController;
		bool bGuideDoubleClick = false;
		bool bGuideOneClick = false;

		public static SwipeControls GetInstance()
		{
			return _instance;
		}
		void Awake()
		{
			_instance = this;
		}
		public void SetBAllowDoubleClick(bool b)
		{
			bAllowDoubleClick = b;
		}
		
		void Start()
		{
			InitParameters();
			bAllowDoubleClick = false;
			skillController = SkillController.GetInstance();
			summonController = SummonController.GetInstance();
			inGameScript = InGameScript.GetInstance();
			mapController = MapController.GetInstance();
			playerController = PlayerController.GetInstance();
		}
		
		//Reset some values to allow detection of new swipe
		public void ReStart(){
			InitParameters();
			// A restart re-enables the normal double-click summon only when the player is already
			// past z = 50.
			if (playerController.tPlayer.position.z > 50)
				bAllowDoubleClick = true;
			else
				bAllowDoubleClick = false;
		}

		void InitParameters()
		{
			fInitialX = 0;
			fInitialY = 0;
			fFinalX = 0;
			fFinalY = 0;
			inputX = 0;
			inputY = 0;
			iTouchStateFlag = 0;
			sSwipeDirection = SwipeDirection.Null;
			bDoubleClick = false;
			iClickFlag = 0;
			
			fSingleClickInitialX = 0.0f;
			fSingleClickInitialY = 0.0f;
			fSingleClickFinalX = 0.0f;
			fSingleClickFinalY = 0.0f;
			
			fDoubleClickInitialX = 0.0f;
			fDoubleClickInitialY = 0.0f;
			fDoubleClickFinalX = 0.0f;
			fDoubleClickFinalY = 0.0f;
			
			fClickStartTime = 0.0f;
			
			bSingleClick = false;
			bDoubleClick = false;
		}
		
		
		void Update()
		{
			if (inGameScript.IsGamePaused() && !mapController.GetBSceneGuide())
				return;
			
			// Once 0.4 s have passed since the first press, any unfinished click sequence is
			// abandoned.
			if (Time.time - fClickStartTime > fDoubleClickSpaceTime)
			{
				iClickFlag = 0;
			}
			
			if (iClickFlag == 0 && Input.GetMouseButtonDown (0))
			{
				fSingleClickInitialX = Input.mousePosition.x;
				fSingleClickInitialY = Input.mousePosition.y;
				iClickFlag = 1;
				fClickStartTime = Time.time;
			}
			
			if (iClickFlag == 1 && Input.GetMouseButtonUp(0))
			{
				fSingleClickFinalX = Input.mousePosition.x;
				fSingleClickFinalY = Input.mousePosition.y;
				// A first tap held longer than 0.2 s is not a click, so the sequence restarts.
				if (Time.time - fClickStartTime > fSingleClickSpaceTime)
				{
					iClickFlag = 0;
				}
				else
				{
					// The first tap raises bSingleClick immediately, so the first half of a double
					// click also triggers the single-click action.
					if (SingleClickDetect())
					{
						bSingleClick = true;
						iClickFlag = 2;
					}
					else iClickFlag = 0;
				}
			}
			
			if (iClickFlag == 2 && Input.GetMouseButtonDown(0))
			{
				fDoubleClickInitialX = Input.mousePosition.x;
				fDoubleClickInitialY = Input.mousePosition.y; 
				iClickFlag = 3;
			}
			
			if (iClickFlag == 3 && Input.GetMouseButtonUp(0))
			{
				fDoubleClickFinalX = Input.mousePosition.x;
				fDoubleClickFinalY = Input.mousePosition.y;
				iClickFlag = 0;
				// Example: press at 1.00 s, release at 1.15 s (single), second press 1.25 s,
				// release 1.35 s; 0.35 < 0.4 and both taps stayed put, so it is a double click.
				if (Time.time - fClickStartTime < fDoubleClickSpaceTime && DoubleClickDetect())
				{
					bDoubleClick = true;
				}
			}

			//双击响应的动作
			if (bDoubleClick)
			{
				// The normal summon needs no summon already released, no scene guide and
				// bAllowDoubleClick; the guide path below is separate and consumes its permission
				// once.
				if (!skillController.GetSummonRelease() && !MapController.GetInstance().GetBSceneGuide())
				{if (bAllowDoubleClick)PlayerSession.GetInstance().DoSummonEvent();}
				
				if(PlayerSession.GetInstance().GetGuideAllowDoubleClick()){
					PlayerSession.GetInstance().DoSummonEvent();
					PlayerSession.GetInstance().SetGuideAllowDoubleClick(false);
					bGuideDoubleClick= true;
				}
				bDoubleClick = false;
				if (bCreateAwardMoment)
				{
					inGameScript.SetAwardMomentPos(new Vector3(transform.position.x, transform.position.y, 0));
					playerController.AwardMomentStart();
					//加载随机地图块
					MapController.GetInstance().CreateAwardMomentMapTile();
					//改变摄像机的远裁剪面
					CameraController.GetInstance().SetAwardMomentFarClipPlane();
				}
			}
			//单击响应的动作
			if (bSingleClick)
			{
				if (skillController.GetSummonReleaseStatus())
				{
					summonController.SendAttack();
					bGuideOneClick = true;
				}
				bSingleClick = false;
			}
			// Swipe tracking: the press records the start point, and every held frame reclassifies
			// from that start to the current point.
			if (iTouchStateFlag == 0 && Input.GetMouseButtonDown(0)) //if left click is pressed
			{
				fInitialX = Input.mousePosition.x;
				fInitialY = Input.mousePosition.y;
				sSwipeDirection = SwipeDirection.Null;
				iTouchStateFlag = 1;
			}
			if (iTouchStateFlag == 1) //if touch input is currently held
			{
				fFinalX = Input.mousePosition.x;
				fFinalY = Input.mousePosition.y;
				sSwipeDirection = SwipeDirectionFun();
				// State 2 is reset to 0 in the same frame, and re-entering state 1 needs a new
				// press, so each press yields at most one swipe.
				if (sSwipeDirection != SwipeDirection.Null) //if swipe is detected, it is locked.
					iTouchStateFlag = 2;
			}
			if (iTouchStateFlag == 2 || Input.GetMouseButtonUp(0))
			{
				iTouchStateFlag = 0;
			}
			
			//This is just for testing purpose. Can get rid if no keyboard usage is planned.
			if (Input.GetKeyDown(KeyCode.UpArrow))
				sSwipeDirection = SwipeDirection.Jump;
			else if (Input.GetKeyDown(KeyCode.DownArrow))
				sSwipeDirection = SwipeDirection.Duck;
			else if (Input.GetKeyDown(KeyCode.LeftArrow))
				sSwipeDirection = SwipeDirection.Left;
			else if (Input.GetKeyDown(KeyCode.RightArrow))
				sSwipeDirection = SwipeDirection.Right;
			
			// Space toggles Time.timeScale between 0 and 1. Update keeps running at timeScale 0,
			// so the same key can resume.
			if (Input.GetKeyDown (KeyCode.Space) && isPause==false) {
				Time.timeScale = 0.0f;
				isPause = true;
			} else if (isPause == true && Input.GetKeyDown(KeyCode.Space)){
				Time.timeScale = 1.0f;
				isPause = false;
			}


			// bMouseDown stays true while an OnMouseDowns coroutine runs, which keeps a second one
			// from starting on every held frame.
			if (playerController.GetBInXiaGu() && Input.GetMouseButton(0) && (!bMouseDown || bMouseDontMove))
			{
				StartCoroutine(OnMouseDowns());
			}
		}

		/// <summary>
		/// Consume-once read: a detected swipe is returned a single time, then cleared.
		/// </summary>
		public SwipeDirection GetSwipeDirection()
		{
			if (sSwipeDirection != SwipeDirection.Null)
			{
				SwipeDirection tmp = sSwipeDirection;
				sSwipeDirection = SwipeDirection.Null;
				return tmp;
			}
			
			return SwipeDirection.Null;
		}

		public float XiaGuOffset()
		{
			return fXiaGuOffset;
		}

		/// <summary>
		/// Leaves the offset at 0 until the pointer's x leaves its press position, then maps x
		/// linearly from [0, Screen.width] to [-0.9, 0.9]. For example, x = 810 on a 1080-wide
		/// screen gives 810 * 1.8 / 1080 - 0.9 = 0.45. It steps once per fixed update and resets
		/// the offset to 0 when the button is released or XiaGu ends.
		/// </summary>
		IEnumerator OnMouseDowns()
		{
			bMouseDown = true;
			float screenWidth = Screen.width;
			float fPreMoues_ = Input.mousePosition.x;
			bool bMouseDammit = false;
			
			while (Input.GetMouseButton(0)) 
			{	
				if (!playerController.GetBInXiaGu())
					break;

				if (!bMouseDammit)
					bMouseDammit = fPreMoues_ != Input.mousePosition.x;

				if (bMouseDammit)
					fXiaGuOffset = Input.mousePosition.x * 1.8f / Screen.width - 0.9f;

				yield return new WaitForFixedUpdate();
				
			}
			fXiaGuOffset = 0;
			bMouseDown = false;
		}

		public void ResetSwipeDirection()
		{
			sSwipeDirection = SwipeDirection.Null;
			InitParameters();
		}

		/// <summary>
		/// Strict tolerance: each axis must move under 10 pixels, so a 10-pixel drift rejects the
		/// tap.
		/// </summary>
		bool SingleClickDetect()
		{
			if (Mathf.Abs(fSingleClickFinalX - fSingleClickInitialX) < fSingleSensitivity
			    && Mathf.Abs(fSingleClickFinalY - fSingleClickInitialY) < fSingleSensitivity)
				return true;
			return false;
		}
		
		bool DoubleClickDetect()
		{
			if (Mathf.Abs(fDoubleClickFinalX - fDoubleClickInitialX) < fSingleSensitivity
			    && Mathf.Abs(fDoubleClickFinalY - fDoubleClickInitialY) < fSingleSensitivity)
				return true;
			return false;
		}

		public bool BGuideDoubleClick(){
			return bGuideDoubleClick;
		}
		public static void SetGuiDoubleClick(){
			_instance.bGuideDoubleClick=true;
		}
		public bool BGuideOneClick(){
			return bGuideOneClick;
		}
		public void ResetGuideOneClic(){
			bGuideOneClick=false;
		}

		/// <summary>
		/// A vertical drag (inputX 0) makes the float slope plus or minus infinity, which still
		/// lands in Jump or Duck. A zero-length drag is rejected by the distance check before the
		/// slope matters. A slope of exactly plus or minus 1.5 matches no branch and yields Null.
		/// </summary>
		SwipeDirection SwipeDirectionFun()
		{
			//Saving the x,y difference to determine the direction of swipe
			inputX = fFinalX - fInitialX;
			inputY = fFinalY - fInitialY;
			//calculating the slope
			slope = inputY / inputX;
			
			//calculating the distance
			fDistance = Mathf.Sqrt(Mathf.Pow(fFinalY-fInitialY, 2) + Mathf.Pow(fFinalX-fInitialX,2));
			
			//Checking if the swipe was in fact legit and was over the sensitivity threshold
			if (fDistance <= Screen.width / fSensitivity)
				return SwipeDirection.Null;
			else
			{
				if (inputX >= 0 && inputY > 0 && slope > slopeValue)
				{
					return SwipeDirection.Jump;
				} else if (inputX <= 0 && inputY > 0 && slope < -slopeValue)
				{
					return SwipeDirection.Jump;
				} else if (inputX > 0 && inputY >= 0 && slope < slopeValue && slope >= 0)
				{
					return SwipeDirection.Right;
				} else if (inputX > 0 && inputY <= 0 && slope > -slopeValue && slope <= 0)
				{
					return SwipeDirection.Right;            
				} else if (inputX < 0 && inputY >= 0 && slope > -slopeValue && slope <= 0)
				{
					return SwipeDirection.Left;            
				} else if (inputX < 0 && inputY <= 0 && slope >= 0 && slope < slopeValue)
				{
					return SwipeDirection.Left;
				} else if (inputX >= 0 && inputY < 0 && slope < -slopeValue)
				{
					return SwipeDirection.Duck;
				} else if (inputX <= 0 && inputY < 0 && slope > slopeValue)
				{
					return SwipeDirection.Duck;
				}
				return SwipeDirection.Null;
			} 
		}
	}
}

/*
 * Runs a position-scripted tutorial for the player. Each physics tick, FixedUpdate reads the
 * player's z, and GuideSwipe compares it with a table of z thresholds and action codes, consuming
 * at most one row per call. A matched row sets a pending flag or toggles player controls.
 * FixedUpdate then handles each pending flag: on the first tick it pauses the game through
 * InGameScript and shows a guide UI through PlayerSession. On later ticks it polls SwipeControls
 * until the expected input arrives, then hides the UI, resumes the game and applies the move to
 * PlayerController itself.
 */
using UnityEngine;

namespace lanrivio{
public class GuideItemLine : MonoBehaviour {
	//全局
	private PlayerSession playerSession;
	private PlayerController playerController;
	private InGameScript inGameScript;

	//滑动信息收集类

	private SwipeControls swipeControls;
	//收集一次性操作

	private SwipeDirection direction;
	/// <summary>
	/// Latest double-click result read from SwipeControls while the double-click prompt is active.
	/// </summary>
	private bool bDoubleClickSwipe;

	/// <summary>
	/// Rows are {z threshold, action code} and must stay in ascending z, because GuideSwipe only
	/// ever compares against the row at index. Two rows share z 0, so code 1 fires on one tick and
	/// code 8 on the next.
	/// </summary>
	private int[,] guideItemLineArray = new int[,]{	{0,1},
		{0,8},
		{13,3},{18,2},{28,2},{32,3},{49,4},{64,4},{85,5},{108,5},{119,5},
		{147,5},{157,5},{160,3},
		{164,9},{183,10},{198,2},{208,11},
		{232,13},{252,7},{285,18},{299,5},{316,0},{318,14},{395,15}
		};

	/**
	 * 检测操作
	 */
	private int index = 0;
	/// <summary>
	/// Each bX flag below means a prompt is pending. The matching bXUI flag records that its UI was
	/// already shown, so the pause and show steps run only on the prompt's first tick.
	/// </summary>
	private bool bDetect = true;
	private bool bJump1 = false;
	private bool bJump2 = false;
	private bool bRight = false;
	private bool bLeft = false;
	private bool bDrop = false;
	private bool bDoubleClick = false;
	private bool bAttackClick = false;
	private bool bDialog1 = false;
	private bool bDialog2 = false;
	private bool bDialog3 = false;
	private bool bDialog4 = false;
	private bool bDialog5 = false;
	private bool bDialog6 = false;
	private bool bDialog7 = false;
	private bool bDialog8 = false;
	private bool bDialog9 = false;
	
	/**
	 * 是否UI显示
	 */
	private bool bJump1UI = false;
	private bool bJump2UI = false;
	private bool bRightUI = false;
	private bool bLeftUI = false;
	private bool bDropUI = false;
	private bool bDoubleClickUI = false;
	private bool bAttackClickUI = false;
	private bool bDialogUI1 = false;
	private bool bDialogUI2 = false;
	private bool bDialogUI3 = false;
	private bool bDialogUI4 = false;
	private bool bDialogUI5 = false;
	private bool bDialogUI6 = false;
	private bool bDialogUI7 = false;
	private bool bDialogUI8 = false;
	private bool bDialogUI9 = false;

	// Use this for initialization
	private void Start () {
		playerSession = PlayerSession.GetInstance ();
		playerController = PlayerController.GetInstance ();
		inGameScript = InGameScript.GetInstance ();
		swipeControls = SwipeControls.GetInstance ();

	}

	/// <summary>
	/// Fires at most one table row per call, even if the player has passed several thresholds; the
	/// rest fire on following ticks. For example, with index 2 and z = 13.5, row {13,3} matches, so
	/// bRight is set and index becomes 3.
	/// </summary>
	private void GuideSwipe(float z){
		if (!bDetect)
		   return;
		// Compares with >= rather than ==, so a row still fires when the player skips past the
		// exact value between ticks.
		if (z >= guideItemLineArray [index, 0]) {
			switch (guideItemLineArray [index, 1]) {
			case 1:
				playerController.SetControlsEnabled(false);
				break;
			case 3://右侧
				bRightUI = false;
				bRight = true;
				break;
			case 2://左侧
				bLeftUI = false;
				bLeft = true;
				break;
			case 4://下滑
				bDropUI = false;
				bDrop = true;
				break;
			case 5://一段跳
				bJump1UI = false;
				bJump1 = true;
				break;
			case 6://二段跳
				bJump2UI = false;
				bJump2 = true;
				break;
			case 7://双击加速
				bDoubleClickUI = false;
				bDoubleClick = true;
				break;
			case 18://单击
				bAttackClick = true;
				bAttackClickUI = false; 
				break;
			case 0:
				playerController.SetControlsEnabled(true);
				break;
			case 8://对话1
				bDialogUI1 = false;
				bDialog1 = true;
				break;
			case 9://对话2
				bDialogUI2 = false;
				bDialog2 = true;
				break;
			case 10://对话3
				bDialogUI3 = false;
				bDialog3 = true;
				break;
			case 11://对话4
				bDialogUI4 = false;
				bDialog4 = true;
				break;
			case 12://对话清空
 				// Code 12 only hides the dialog UI and sets no pending flag.
 				playerSession.DoSceneGuideUI(GuideUIType.Dialog, false);
				break;
			case 13://对话5
				bDialogUI5 = false;
				bDialog5 = true;
				break;
			case 14://对话6
				bDialogUI6 = false;
				bDialog6 = true;
				break;
			case 15://对话7
				bDialogUI7 = false;
				bDialog7 = true;
				break;
			case 16://对话8
				bDialogUI8 = false;
				bDialog8 = true;
				break;
			case 17://对话9
				bDialogUI9 = false;
				bDialog9 = true;
				break;
			}
			// When the last row has fired, bDetect goes false and the early return above keeps
			// index from being used out of range.
			index++;
			if(index < guideItemLineArray.GetLength(0)){

			}else{
				bDetect = false;
			}
		}
	}

	/// <summary>
	/// Does nothing until PlayerSession reports that the guide is active. The position check runs
	/// before the flag handlers, so a row matched on this tick shows its UI on the same tick.
	/// </summary>
	private void FixedUpdate () {
		if (!playerSession.BStartViewGuideUI)
			return;
		GuideSwipe (playerController.GetPlayerPositon ().z);

		if (bJump1) {
			if (bJump1UI == false) {
				bJump1UI = true;
				// Clears any earlier swipe before the prompt appears, so a stale swipe cannot
				// complete it at once.
				swipeControls.ResetSwipeDirection ();
				inGameScript.SetBGamePaused(true);
				playerSession.DoSceneGuideUI (GuideUIType.Jump, true);

			}
			direction = swipeControls.GetSwipeDirection ();
			if (direction == SwipeDirection.Jump) {
				playerSession.DoSceneGuideUI (GuideUIType.Jump, false);
				inGameScript.SetBGamePaused(false);
				bJump1 = false;
				direction = SwipeDirection.Null;
				// The guide applies the jump itself with this flag instead of relying on normal
				// control handling.
				playerController.SetBJump1Flag(true);
			}
		}
		if (bJump2) {
			if (bJump2UI == false) {
				bJump2UI = true;
				swipeControls.ResetSwipeDirection ();
				inGameScript.SetBGamePaused(true);
				playerSession.DoSceneGuideUI (GuideUIType.Jump, true);
				
			}
			direction = swipeControls.GetSwipeDirection ();
			if (direction == SwipeDirection.Jump) {
				playerSession.DoSceneGuideUI (GuideUIType.Jump, false);
				inGameScript.SetBGamePaused(false);
				bJump2 = false;
				direction = SwipeDirection.Null;
				// The second jump prompt uses the same Jump swipe and UI as the first one. Only
				// the player flag set here differs.
				playerController.SetBJump2Flag(true);
			}
		}
		if (bDrop) {
			if (bDropUI == false) {
				bDropUI = true;
				swipeControls.ResetSwipeDirection ();
				inGameScript.SetBGamePaused(true);
				playerSession.DoSceneGuideUI (GuideUIType.Drop, true);
				
			}
			direction = swipeControls.GetSwipeDirection ();
			if (direction == SwipeDirection.Duck) {
				playerSession.DoSceneGuideUI (GuideUIType.Drop, false);
				inGameScript.SetBGamePaused(false);
				bDrop = false;
				direction = SwipeDirection.Null;
				// Applies the duck directly when the prompt is completed and plays its effect with
				// argument 1.
				playerController.DuckPlayer ();
				EffectController.GetInstance ().PlayXiaHuaEffect (1);
			}
		}
		if (bRight) {
			if (bRightUI == false) {
				bRightUI = true;
				swipeControls.ResetSwipeDirection ();
				inGameScript.SetBGamePaused(true);
				playerSession.DoSceneGuideUI (GuideUIType.Right, true);
				
			}
			direction = swipeControls.GetSwipeDirection ();
			if (direction == SwipeDirection.Right) {
				playerSession.DoSceneGuideUI (GuideUIType.Right, false);
				inGameScript.SetBGamePaused(false);
				bRight = false;
				direction = SwipeDirection.Null;
				// Performs the lane change the swipe asked for. For example, with lane 1, the last
				// lane becomes 1, the lane and strafe direction become 2, and the player is
				// strafed by +1.
				playerController.SetILastLanePosition (playerController.GetILanePosition ());
				playerController.SetILanePosition (playerController.GetILanePosition () + 1);
				playerController.SetIStrafeDirection (playerController.GetILanePosition ());
				playerController.StrafePlayer (1);
			}
		}
		if (bLeft) {
			if (bLeftUI == false) {
				 bLeftUI = true;
				swipeControls.ResetSwipeDirection ();
				inGameScript.SetBGamePaused(true);
				playerSession.DoSceneGuideUI (GuideUIType.Left, true);
				
			}
			direction = swipeControls.GetSwipeDirection ();
			if (direction == SwipeDirection.Left) {
				playerSession.DoSceneGuideUI (GuideUIType.Left, false);
				inGameScript.SetBGamePaused(false);
				bLeft = false;
				direction = SwipeDirection.Null;
				playerController.SetILastLanePosition (playerController.GetILanePosition ());
				// Mirror of the right-hand case: lane 1 becomes 0 and the strafe is -1.
				playerController.SetILanePosition (playerController.GetILanePosition () - 1);
				playerController.SetIStrafeDirection (playerController.GetILanePosition ());
				playerController.StrafePlayer (-1);
			}
		}
		if (bAttackClick) {
			if (!bAttackClickUI) {
				bAttackClickUI = true;
				inGameScript.SetBGamePaused(true);
				playerSession.DoSceneGuideUI (GuideUIType.OneClick, true);
				// Uses a separate one-click state in SwipeControls instead of the swipe direction.
				// It is reset when the prompt is shown and again when it is completed.
				swipeControls.ResetGuideOneClic();
			}
			if(swipeControls.BGuideOneClick()){
				playerSession.DoSceneGuideUI (GuideUIType.OneClick, false);
				swipeControls.ResetGuideOneClic();
				inGameScript.SetBGamePaused(false);
				bAttackClick = false;
			}
		}
		if (bDoubleClick) {
			if (bDoubleClickUI == false) {
				bDoubleClickUI = true;
				swipeControls.ResetSwipeDirection ();
				inGameScript.SetBGamePaused(true);
				playerSession.DoSceneGuideUI (GuideUIType.DoubleClick, true);
				// Tells PlayerSession to accept a double click while the prompt is waiting.
				playerSession.SetGuideAllowDoubleClick(true);
			}
			bDoubleClickSwipe = swipeControls.BGuideDoubleClick ();
			if (bDoubleClickSwipe) {
				playerSession.DoSceneGuideUI (GuideUIType.DoubleClick, false);
				inGameScript.SetBGamePaused(false);
				bDoubleClick = false;
				direction = SwipeDirection.Null;
			}
		}
		if (bDialog1) {
			if (bDialogUI1 == false) {
				bDialogUI1 = true;
				// The dialog UI is hidden, then shown again, once per dialog flag. The dialog
				// flags themselves stay set, and the bDialogUI guard stops the UI from being shown
				// again.
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}
		if (bDialog2) {
			if (bDialogUI2 == false) {
				bDialogUI2 = true;
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}
		if (bDialog3) {
			if (bDialogUI3 == false) {
				bDialogUI3 = true;
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}
		if (bDialog4) {
			if (bDialogUI4 == false) {
				bDialogUI4 = true;
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}

		if (bDialog5) {
			if (bDialogUI5 == false) {
				bDialogUI5 = true;
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}
		if (bDialog6) {
			if (bDialogUI6 == false) {
				bDialogUI6 = true;
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}
		if (bDialog7) {
			if (bDialogUI7 == false) {
				bDialogUI7 = true;
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}
		if (bDialog8) {
			if (bDialogUI8 == false) {
				bDialogUI8 = true;
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}
		if (bDialog9) {
			if (bDialogUI9 == false) {
				bDialogUI9 = true;
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, false);
				playerSession.DoSceneGuideUI (GuideUIType.Dialog, true);
			}
		}
		
	}

}
}

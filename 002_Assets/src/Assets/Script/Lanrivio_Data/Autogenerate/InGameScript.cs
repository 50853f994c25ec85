/*
 * Holds per-run game state for other scripts: the pause flag, player HP with a change callback,
 * dungeon parameters and marker positions. Other scripts read and write it through the static
 * instance that Awake sets. Start and LaunchGame set up a run. SetupDeath, ReviveGame and JieLi
 * lead into ContinueRun through the bRevive flag. ReStart calls InitParameter and then resets the
 * other controllers in a fixed order.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lanrivio{
public class InGameScript : MonoBehaviour {
		private const string PLAY_REBORN_AUDIO_METHOD = "playRebornAudio";
		private static InGameScript _instance;
		
		//全局
		private PlayerController playerController;
		private SkillController skillController;
		private CameraController cameraController;
		private PlayerSession playerSession;
		public GameObject fog;

		/// <summary>
		/// The PlayerHP setter calls RefreshHP with (current, initial) on every assignment when a
		/// handler is attached.
		/// </summary>
		public ViewHPPic viewHPPic;
		public delegate void HPHandler( int hp,int total );
		public HPHandler RefreshHP;
		///暂停
		public bool bStopEffect = false;
		public bool bLowPhone = false;
		/// <summary>
		/// Setting this also forwards the value to EffectController, so it takes effect beyond this
		/// class.
		/// </summary>
		public bool BStopEffect
		{
			get{
				return bStopEffect;
			}
			set{ 
				bStopEffect = value;
				EffectController.GetInstance().SetStopEffect( bStopEffect );
			}
		}
		public bool BLowPhone
		{
			get{
				return bLowPhone;
			}
			set{
				bLowPhone = value;
			}
		}
		/// <summary>
		/// Starts true, so the game stays paused until LaunchGame or ContinueRun clears it.
		/// </summary>
		private bool bGamePaused = true;
		public void SetBGamePaused(bool b){
			bGamePaused = b;
		}
		public bool bAutoRun = false;

		///血量
		private int playerHP = 0;
 		private int initPlayerHP = 0;

		public int PlayerHP
		{
			get{
			return playerHP;
			}
			set{
				playerHP = value;
				if( RefreshHP != null ) RefreshHP( playerHP , initPlayerHP );
			}
		}
		
		/// <summary>
		/// While true, ContinueRun returns at once. LaunchGame clears it, and Start and
		/// InitParameter set it.
		/// </summary>
		private bool bInMainMenu = false;
	
		//墓碑切换
		private float iLastCreateMuTouPaiPos_Z = 0;
		public void SetLastCreateMuTouPaiPos_Z(float z){
			iLastCreateMuTouPaiPos_Z = z;
		}
		public float GetLastCreateMuTouPaiPos_Z(){
		  return iLastCreateMuTouPaiPos_Z;
		}
		//誓言牌切换
		private float iLastCreateShiTouPaiPos_Z = 0;
		public void SetLastCreateShiTouPaiPos_Z(float z){
			iLastCreateShiTouPaiPos_Z = z;
		}
		public float GetLastCreateShiTouPaiPos_Z(){
		   return iLastCreateShiTouPaiPos_Z;
		}
	
		//胜利
		private bool bRevive = false;

		//副本
		private float fFuBenTotalDistance = 0;
		private int iFuBenMapTileDifficult = 0;
		private int iFuBenItemDifficult = 0;
		private int iFuBenCondition = 0;
		private int iFuBenConditionValue = 0;
		private int iFuBenConditionDifficult = 0;
		private bool bInFuBen = false;
		private bool bHasCreateFuBen = false;
		private int iFuBenItemConfigPlanId = 0;
		private bool bFinishFuBenCondition = false;
		/// <summary>
		/// Starting values here must match the resets in InitParameter, which restores them for
		/// each restart.
		/// </summary>
		private float lastFuBenEndPos_z = -50;
		private bool bEnterFuBen = false;

		private LevelTypeEnum levelType = LevelTypeEnum.None;

		private float fLastCreateFuBenPos_z = -150;
	
		private float fAwardMomentEndPos_Z = 0;
		public void SetLevelType(LevelTypeEnum type){
			levelType = type;
		}
		public LevelTypeEnum GetLevelType(){
			return levelType;
		}
		public void SetLastFuBenEndPosition_Z(float z){
			lastFuBenEndPos_z = z;
		}
		public float GetLastFuBenEndPosition_Z(){
			return lastFuBenEndPos_z;
		}
		public void SetBEnterFuBen(bool b){
			bEnterFuBen = b;
		}
		public bool GetBEnterFuBen(){
			return bEnterFuBen;
		}
		public void SetLastCreateFuBenPos_Z(float f){
			fLastCreateFuBenPos_z = f;
		}
		/// <summary>
		/// Uses the player's current z from playerController, not the argument. Once
		/// SetLastCreateFuBenPos_Z(0) has run, this returns true from z = 300 onward.
		/// </summary>
		public bool GetAllowCreateFuBen(float z){
			if(fLastCreateFuBenPos_z + 300 <= playerController.GetPlayerPositon().z)
				return true;
			return false;
		}
		public bool GetReviveStatus(){
			return bRevive;
		}

		/// <summary>
		/// Adds to the running total instead of replacing it. Only InitParameter sets it back to 0.
		/// </summary>
		public void SetFuBenTotalDistance(float distance){
			fFuBenTotalDistance += distance;
		}
		public float GetFuBenTotalDistance(){
			return fFuBenTotalDistance;
		}
		
		private Vector3 fuBenPos;

		public void SetFuBenPos(Vector3 hight){
			fuBenPos = hight;
		}
		public Vector3 GetFuBenPos(){
			return fuBenPos;
		}

		private Vector3 vectoryPos;
		
		public void SetVectoryPos(Vector3 pos){
			vectoryPos = pos;
		}
		public Vector3 GetVectoryPos(){
			return vectoryPos;
		}

		private Vector3 awardMomentPos;
		
		public void SetAwardMomentPos(Vector3 pos){
			awardMomentPos = pos;
		}
		public Vector3 GetAwardMomentPos(){
			return awardMomentPos;
		}
		
		public void SetFuBenMapTileDifficult(int difficult){
			iFuBenMapTileDifficult = difficult;
		}
		public int GetFuBenMapTileDifficult(){
			return iFuBenMapTileDifficult;
		}



		public void SetFuBenItemDifficult(int difficult){
			iFuBenItemDifficult = difficult;
		}
		public int GetFuBenItemDifficult(){
			return iFuBenItemDifficult;
		}


		public void SetFuBenCondition(int condition){
			iFuBenCondition = condition;
		}
		public int GetFuBenCondition(){
			return 52012;
		}



		public void SetFuBenConditionValue(int conditionValue){
			iFuBenConditionValue = conditionValue;
		}
		public int GetFuBenConditionValue(){
			return iFuBenConditionValue;
		}

	
		public void SetFuBenConditionDifficult(int difficult){
			iFuBenConditionDifficult = difficult;
		}
		public int GetFuBenConditionDifficult(){
			return iFuBenConditionDifficult;
		}

		public void SetBInFuBen(bool b){
			bInFuBen = b;
		}
		public bool GetBInFuBen(){
		  return bInFuBen;
		}

		public void SetBHasCreateFuBen(bool b){
			bHasCreateFuBen = b;
		}
		public bool GetBHasCreateFuBen(){
			return bHasCreateFuBen;
		}

		public void SetFuBenItemConfigPlanId(int id){
			iFuBenItemConfigPlanId = id;
		}
		public int GetFuBenItemConfigPlanId(){
		  return iFuBenItemConfigPlanId;
		}

		public void SetFinishFuBenCondition(bool b){
			bFinishFuBenCondition = b;
		}
		public bool GetFinishFuBenCondition(){
			return bFinishFuBenCondition;
		}


		public void SetAwardMomentEndPos_Z(float z){
			fAwardMomentEndPos_Z = z;
		}
		public float GetAwardMomentEndPos_Z(){
			return fAwardMomentEndPos_Z;
		}



		public static InGameScript GetInstance()
		{
		    return _instance;
		}
	
		/// <summary>
		/// Sets the static instance. Callers of GetInstance get null before this Awake has run.
		/// </summary>
		private void Awake()
		{
		  	_instance = this;
		}
		
		/// <summary>
		/// Resets run state for ReStart. levelType is first set to None and then Normal, and
		/// fLastCreateFuBenPos_z goes from -150 to 0. bInMainMenu is set true, so ContinueRun does
		/// nothing until LaunchGame runs again.
		/// </summary>
		private void InitParameter(){
			 MaterialController.GetInstance().Set_Hero_Material_Display_List();
			 //墓碑切换
			 iLastCreateMuTouPaiPos_Z = 0;
			 //誓言牌切换
			 iLastCreateShiTouPaiPos_Z = 0;
			 
			 fAwardMomentEndPos_Z = 0;
			 //胜利
			 bRevive = false;
			 
			 //副本
			 fFuBenTotalDistance = 0;
	
			 iFuBenMapTileDifficult = 0;
			 iFuBenItemDifficult = 0;
			 iFuBenCondition = 0;
			 iFuBenConditionValue = 0;
			 iFuBenConditionDifficult = 0;
	         bInFuBen = false;
			 bHasCreateFuBen = false;
			 iFuBenItemConfigPlanId = 0;
			 bFinishFuBenCondition = false;
			 lastFuBenEndPos_z = -50;
			 bEnterFuBen = false;
			 levelType = LevelTypeEnum.None;
			 fLastCreateFuBenPos_z = -150;
			 
			 
			 Application.targetFrameRate = 60;
			 RenderSettings.fog = true;
			 bGamePaused = true;
			 
			 SetLevelType(LevelTypeEnum.Normal);
			 SetLastCreateFuBenPos_Z(0);
			 
			 bAllowDecreaseHP = true;
			 fubenBoxCountDic.Clear ();
			 bInMainMenu = true;
		}
	
	// Use this for initialization
		void Start () {

			Application.targetFrameRate = 60;
	        RenderSettings.fog = true;
	        bGamePaused = true;
    
	        //获取全局
	        playerController = PlayerController.GetInstance();
	        skillController = SkillController.GetInstance();
	        cameraController = CameraController.GetInstance();
	        playerSession = PlayerSession.GetInstance ();
			MaterialController.GetInstance().Set_Hero_Material_Display_List();
	        SetLevelType(LevelTypeEnum.Normal);
	        
			bInMainMenu = true;

			// Low-phone status 2 or 3 turns effects off. Because fog is set to !BStopEffect, the
			// fog object is turned off as well.
			if(playerSession.GetLowPhoneStatu() == 3 || playerSession.GetLowPhoneStatu() == 2)
			  BStopEffect = true;
			else 
				BStopEffect = false;
			
			fog.SetActive (!BStopEffect);
		}
		
		public void PauseGame(){
			bGamePaused = true;
			playerController.SetControlsEnabled (false);
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// Records the run's distance and end time, then pauses. During the scene guide the player
		/// is revived at once and ContinueRun is queued for 2 seconds later. Otherwise
		/// PlayerSession is flagged as dead and handles the revive or relay.
		/// </summary>
		public void SetupDeath()
		{			
			//记录玩家结束的跑酷时间
			PlayerSession.GetInstance ().GetPlayerTotalRunDistance = playerController.GetPlayerDistance ();
			playerSession.PlayerEndRunTime = System.DateTime.Now;
			bGamePaused = true;
			if (MapController.GetInstance ().GetBSceneGuide()) {
				ReviveGame ();
				Invoke ("ContinueRun", 2);
			} else {
				playerSession.GameState_Death = true;
				playerSession.DoReviveAndJieLi ();
			}
			Resources.UnloadUnusedAssets();
		}

		 
		

		public void LaunchGame()
		{
			bInMainMenu = false;
			MaterialController.GetInstance().Set_Hero_Material_Run_List();
		    bGamePaused = false;
			playerController.LaunchGame();
			//游戏开始释放图片资源
			Resources.UnloadUnusedAssets();
			//添加游戏开始记录
			playerSession.AddTaskCount(TaskType.TASK_Start, 0);
			playerSession.PlayerStartRunTime = System.DateTime.Now;
			
		}
		
		/// <summary>
		/// 原地复活
		/// </summary>
		public void ReviveGame()
		{
			// The revive sound is delayed by an AudioController constant through Invoke, which
			// calls the method by its name string.
			Invoke (PLAY_REBORN_AUDIO_METHOD, AudioController.AudioConstants.DELAY_in_REBORN_JIELI);
			
			// bRevive makes the next ContinueRun run the post-revive steps.
			bRevive = true;
			SetPlayerHPFull();
			playerController.Revive();
		}
		private void playRebornAudio(){
			AudioController.Instance.PlayEffect(13000086);
		}
		
		/// <summary>
		/// 引导过程中原地复活
		/// </summary>
		/// <param name="heroUrl">Hero URL.</param>
		public void JieLi(string heroUrl){
			bRevive = true;
			SetPlayerHPFull();
			playerController.JieLi( heroUrl );
		}
	
		
		/// <summary>
		/// Resets the swipe first, so input given while paused is not acted on after resuming.
		/// After a revive it also clears bRevive and runs the skill and animation resets once.
		/// </summary>
		public void ContinueRun()
		{
			if( bInMainMenu ) return;
			SwipeControls.GetInstance().ResetSwipeDirection();
			bGamePaused = false;
			playerController.SetControlsEnabled(true);
			if(bRevive){
				bRevive = false;
				skillController.InitExplosion( true );
				skillController.ReleaseStartRunSkillWuDi(5);


				playerController.SetAnimatorRunNormal();
			}
		}
		
		private bool bRestart = false;
		public bool GetRestart(){
			return bRestart;
		}
		
		/// <summary>
		/// InitParameter must run before SetPlayerHPFull. HP is restored to initPlayerHP, which
		/// InitParameter leaves unchanged.
		/// </summary>
		public void ReStart()
		{
			bRestart = true;
			InitParameter ();
			SetPlayerHPFull();
			MapController.GetInstance().ReStart();
			playerController.GetAnimPlayer().RunIdle();
			playerController.ReStart();
			cameraController.ReStart();
			EffectController.GetInstance().ResetEffect();
			SummonController.GetInstance().ResetSummonController();
			skillController.Restart();
			SwipeControls.GetInstance().ReStart();
			MaterialController.GetInstance().NormalLangMaterial();
			
			if(VolumetricCloudsParticleController.GetInstance() != null)
			VolumetricCloudsParticleController.GetInstance().ReStart();

		}

		/// <summary>
		/// 在主界面 和游戏结束界面 返回 主界面过程中已经复位
		/// </summary>
		/// <returns><c>true</c> if the game is paused; otherwise, <c>false</c>.</returns>
		public bool IsGamePaused()
		{
		  	return bGamePaused;
		}

		/// <summary>
		/// 角色每次碰上障碍均减少一格血量 计算的方式为血量总数 - 1
		/// </summary>
		public void CollidedWithObstacle()
		{
			// Costs one HP, subject to the 3-second cooldown in DecreasePlayerHPzero, and then
			// shakes the camera with impulse 2.
			DecreasePlayerHPzero();
		  	cameraController.SetCameraShakeImpulseValue(2);
		}
		/// <summary>
		/// 撞击到随火焰墙而来的死亡之墙，直接死亡
		/// </summary>
		public void CollidedWithDeathWall()
		{				  
			// Sets HP straight to 0 with no cooldown. FallPit does the same.
			SetPlayerHPzero();
		  	cameraController.SetCameraShakeImpulseValue(2);
		}

		/// <summary>
		/// 落入地面深坑 一次死亡
		/// </summary>
		public void FallPit()
		{
			SetPlayerHPzero();
			cameraController.SetCameraShakeImpulseValue(2);
		}
	
	
		public void ViewHP(){
		}
	
		/// <summary>
		/// Cleared after each HP loss and set back by an Invoke 3 seconds later, so hits in that
		/// window cost no HP.
		/// </summary>
		private bool bAllowDecreaseHP = true;
		private void InvokeAllowDecreaseHPTrue(){
		  bAllowDecreaseHP = true;
		}
	
		public void DecreasePlayerHPzero()
		{
			// The hurt sound and flag run on every hit outside auto-run, even inside the cooldown.
			// Only the HP loss is limited.
			if(!GetInstance().bAutoRun){
				AudioController.Instance.PlayEffect(playerSession.HurtAudio);
				playerSession.IsGothurt = true;
			}
			if(bAllowDecreaseHP){
				// For example, with 3 HP, two hits 1 second apart leave 2 HP, and a third hit
				// after 3 seconds leaves 1.
				PlayerHP -= 1;
				bAllowDecreaseHP = false;
				playerSession.PlayExpression(-1);
 				Invoke( "InvokeAllowDecreaseHPTrue" ,3);
			}
			ViewHP();
		}

		/// <summary>
		/// 设置血量为0
		/// </summary>
		public void SetPlayerHPzero()
		{
		  PlayerHP = 0;
		}

		/// <summary>
		/// 设置血量为满
		/// </summary>
		public void SetPlayerHPFull()
		{
		  PlayerHP = initPlayerHP;
		}
		/// <summary>
		/// 设置初始血量
		/// </summary>
		public void InitPlayerHP(int hp)
		{
		  // Sets both current and initial HP, so a later SetPlayerHPFull returns to this value.
		  PlayerHP = hp;
		  initPlayerHP = hp;
		}
		public void AddPlayerHP(int _addHP){
			// Raises the maximum as well as the current HP. For example, with 2 HP, adding 1 makes
			// both current and initial HP 3.
			InitPlayerHP(_addHP+PlayerHP);
		}

		/// <summary>
		/// 判断血量为0
		/// </summary>
		public bool IsPlayerHPZero()
		{
		// Any value of 0 or below counts as zero.
		if(PlayerHP > 0)
		  return false;
		else{
		  return true;
		  }
		}
		 public int GetPlayerHP()
		{
		   return PlayerHP;
		}
		
		private List<int> tempBaoXiangList = new List<int> ();
		int[] baoXiangArray = {1,2,1,2,3,1,3,3,2,4};
		/// <summary>
		/// Draws without replacement from a refilled copy of baoXiangArray. In each group of 10
		/// calls, the results are three 1s, three 2s, three 3s and one 4, in random order.
		/// Random.Range with int bounds excludes the upper bound, so num is always a valid index.
		/// </summary>
		public int GetFuBenBaoXiangNum ()
		{
			if (tempBaoXiangList.Count == 0) {
				for(int i=0 ; i<baoXiangArray.Length ; i++){
					tempBaoXiangList.Add(baoXiangArray[i]);
				}
			}
		    int num = Random.Range (0, tempBaoXiangList.Count);
			int t = tempBaoXiangList [num];
			tempBaoXiangList.RemoveAt (num);
			return t;
		}
		
		private Dictionary <string , int> fubenBoxCountDic = new Dictionary<string, int> ();
		/// <summary>
		/// Counts boxes per level key, starting at 1 the first time a key is seen. InitParameter
		/// clears the counts, and the getter returns this same dictionary object, not a copy.
		/// </summary>
		public void SetFuBenBoxCountDic (string boxLevel) {
			if (fubenBoxCountDic.ContainsKey (boxLevel)) {
				fubenBoxCountDic[boxLevel] = fubenBoxCountDic[boxLevel]+1;
			} else {
				fubenBoxCountDic.Add (boxLevel, 1);
			}
		}
		public Dictionary <string , int> GetFuBenBoxCountDic(){
			return fubenBoxCountDic;
		}
}
}

/*
 * Holds the game's social player model, parsed from server JSON, and keeps a local "self" player
 * that survives restarts. Parase reads each field in its own try/catch, so a bad or missing value
 * leaves that field at its default and the rest still load. The static PlayerSelf is built on
 * first access, from encrypted prefs if a saved string exists and from random defaults otherwise.
 * SetSelf later replaces it with the server copy. Several property setters call SaveInSession,
 * which writes a fixed seven-value tuple back to prefs. Rank_Stub and ApplyFriendsMsg support the
 * ranking and friend-request data that the player carries.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using DKPro;
using System.Text;

public class DKSocialPlayer : DKObject, IComparer<DKSocialPlayer>, DKSocialPlayerRemote, UpdateSessionDataRemote
{
	/// <summary>
	/// Prefs key for the self player's saved string. initPlayerSelf and both LoadFromSession
	/// methods read it, and SaveInSession writes it.
	/// </summary>
	private const string playerselfSessionKey = "forNoneNetwork";
	private const string sIdMapkey = "id";
	//第三方配置
	private const string chargeOptionEnabledMapkey = "chargeOptionEnabled";


	private const string ddMapkey = "dd";
	private const string uuMapkey ="uu";
	private const string wMapkey = "w";
	//作弊标记
	private const string NORMAL_PLAYER = "0";
	private const string CHEAT_PLAYER = "1";
	private const string rkMapkey = "rk";

	private const string gfMapkey = "gf";
	private const string giMapkey = "gi";
	private const string rfMapkey = "rf";
	private const string pnMapkey = "pn";
	private const string aclMapkey = "";
	private const string fglMapkey = "fgl";
	//积分墙相关
	private const string acMapkey = "ac";
	

	private const string aMapkey = "a";
	private const string bMapkey = "b";
	private const string cMapkey = "c";
	private const string qMapkey = "q";
	private const string uiMapkey = "ui";
	private const string eMapkey = "e";
	private const string fMapkey = "f";
	private const string gMapkey = "g";
	private const string hMapkey = "h";
	private const string iMapkey = "i";
	private const string jMapkey = "j";
	private const string kMapKey = "k";
	private const string lMapKey = "l";
	private const string vipMapkey = "vip";
	private const string nMapkey = "n";
	private const string oMapkey = "o";
	private const string hrMapkey = "hr";
	private const string wsMapkey = "ws";
	private const string hsMapkey = "hs";
	private const string rtMapkey = "rt";
	private const string eKey_gift = "gift_";
	private static Rank_Stub myNowRankInGroup;
	private static Rank_Stub myHistoryInGroup;
	private static DKSocialPlayer playerSelf;
	private static DKSocialPlayer switchPlayerInfo;
	private static Dictionary<string, int> fr;

	private string sId = string.Empty;
	private string dd;
	private string uu;
	private FriendPlayerSet w = FriendPlayerSet.meaningless;
	private string rk = NORMAL_PLAYER;//0表示正常玩家
	//第三方支付配置
	private string chargeOptionEnabled = "0,0,0";
	private int gf;
	private string gi;
	private List<ApplyFriendsMsg> rf;
	private RankPlayerSet pn;
	private string acl;//achieveMentList：完成情况
	private string fgl;//friendGiftList
	

	private string a = string.Empty;
	private string b;
	private string c;
	private string ac;
	private string q = "1000001";
	private string ui = "HeadImage_XYY";
	private string e;
	private int f;
	private int g;
	private string h;
	private int i;
	private int j = 1;
	private int k;
	private int l;
	private int vip;
	private int n;
	private int o;
	private int hr;
	private int ws;
	private int hs;
	private string rt = string.Empty;
	/// <summary>
	/// Static flag shared by every instance. It is set to true only by SetSelf and can also be set
	/// through IsParaseSuccess.
	/// </summary>
	private static bool isParaseSuccess = false;

	/// <summary>
	/// Shared sentinel instance. Parase returns it for null data, and IsPlayerValid treats any
	/// player equal to it as invalid.
	/// </summary>
	public static DKSocialPlayer meaningless = new DKSocialPlayer();
	// 是否解析正确
	public static bool IsParaseSuccess { get {return isParaseSuccess;} set {isParaseSuccess = value;} }

	/// <summary>
	/// Loaded lazily from the "myRankInGroup" pref. If that pref is empty the getter stays null and
	/// retries on every access. The setter stores the stub in memory and also persists it as JSON.
	/// </summary>
	public static Rank_Stub MyCurRankInGroup
	{
		get
		{
			if(myNowRankInGroup==null)
			{
				initRank();
			}
			return myNowRankInGroup;
		}
		set
		{
			myNowRankInGroup = value;
			EncryptedPlayerPrefs.SetString("myRankInGroup",JsonMapper.ToJson(myNowRankInGroup));
		}
	}

	/// <summary>
	/// Leaves the cached stub null when nothing is stored, so callers of MyCurRankInGroup must
	/// handle null.
	/// </summary>
	static void initRank()
	{
		if(string.IsNullOrEmpty(EncryptedPlayerPrefs.GetString("myRankInGroup"))){

			myNowRankInGroup =null;
			
		}else{
			myNowRankInGroup = JsonMapper.ToObject<Rank_Stub>(EncryptedPlayerPrefs.GetString("myRankInGroup"));
		}
	}

	/// <summary>
	/// Same lazy load and persist pattern as MyCurRankInGroup, but it uses the "myHistoryInGroup"
	/// pref.
	/// </summary>
	public static Rank_Stub MyHistoryInGroup
	{
		get
		{
			if(myHistoryInGroup==null){
				initHisRank();
			}
			return myHistoryInGroup;
		}
		set
		{
			myHistoryInGroup = value;
			EncryptedPlayerPrefs.SetString("myHistoryInGroup",JsonMapper.ToJson(myHistoryInGroup));
		}
	}
	static void initHisRank()
	{
		if(string.IsNullOrEmpty(EncryptedPlayerPrefs.GetString("myHistoryInGroup"))){

			myHistoryInGroup =null;
			
		}else{
			myHistoryInGroup = JsonMapper.ToObject<Rank_Stub>(EncryptedPlayerPrefs.GetString("myHistoryInGroup"));
		}
	}

	/// <summary>
	/// The self player is rebuilt whenever the cached one is null or equals the meaningless
	/// sentinel. Because of this, reading PlayerSelf never returns null once initPlayerSelf has
	/// run.
	/// </summary>
	public static DKSocialPlayer PlayerSelf
	{
		get {
			if (playerSelf == null || !IsPlayerValid(playerSelf)) {
				initPlayerSelf();
			}
			return playerSelf;
		}

	}

	/// <summary>
	/// This getter always builds a fresh default player on first access. It does not go through
	/// LoadFromSession_lanrivio.
	/// </summary>
	public static DKSocialPlayer SwitchPlayerInfo
	{
		get {
			if (switchPlayerInfo == null ) {
				initPlayerSelf_lanrivio();
			}
			return switchPlayerInfo;
		}

	}
	private static void initPlayerSelf_lanrivio()
	{


		switchPlayerInfo = new DKSocialPlayer();

		switchPlayerInfo.sId = "12345";
		switchPlayerInfo.NickName = RandomNickName.GetRandomNickName();
		switchPlayerInfo.RegistTime = TimeUtil.GetNowDate();
		switchPlayerInfo.HistoryScore = 0;
		switchPlayerInfo.WeekTopScore = 0;
	
	}
	/// <summary>
	/// Rebuilds the switch player from the saved string. The values come back by position, so the
	/// index order must match GetSaveObj. The default slots are taken from playerSelf, and the
	/// saved session then overwrites them.
	/// </summary>
	private static void LoadFromSession_lanrivio()
	{


		switchPlayerInfo = new DKSocialPlayer();
		ModelStub stub = new ModelStub(EncryptedPlayerPrefs.GetString(playerselfSessionKey));
		if(stub.IsValid){
			object[] param = GetSaveObj();
			ModelSaveUtil.Session2ModifyModel(ref param, stub);
			switchPlayerInfo.sId = (string)param[0];
			switchPlayerInfo.Level = (int)param[1];
			switchPlayerInfo.NickName =(string)param[2];
			switchPlayerInfo.RegistTime =(string)param[3];
			switchPlayerInfo.HistoryScore = (int)param[4];
			switchPlayerInfo.WeekTopScore = (int)param[5];
			switchPlayerInfo.ui= (string)param[6];

		}
		
	}


	/// <summary>
	/// With no saved string, the player gets a placeholder id, a random nickname and today's date.
	/// Its NickName and score setters call SaveInSession, so this default is written to prefs right
	/// away.
	/// </summary>
	private static void initPlayerSelf()
	{
		if (string.IsNullOrEmpty(EncryptedPlayerPrefs.GetString(playerselfSessionKey,string.Empty))) {
			playerSelf = new DKSocialPlayer();

			playerSelf.sId = "12345";
			playerSelf.NickName = RandomNickName.GetRandomNickName();
			playerSelf.RegistTime = TimeUtil.GetNowDate();
			playerSelf.HistoryScore = 0;
			playerSelf.WeekTopScore = 0;

		} else {
			LoadFromSession();
		}
	}


	/// <summary>
	/// Values are read by index: 0 id, 1 level, 2 nickname, 3 register time, 4 history score, 5
	/// week top score, 6 head image. If the stored string is not valid, the player keeps the
	/// constructor defaults.
	/// </summary>
	private static void LoadFromSession()
	{


		playerSelf = new DKSocialPlayer();
		ModelStub stub = new ModelStub(EncryptedPlayerPrefs.GetString(playerselfSessionKey));
		if(stub.IsValid){
			object[] param = GetSaveObj();
			ModelSaveUtil.Session2ModifyModel(ref param, stub);
			playerSelf.sId = (string)param[0];
			playerSelf.ui= (string)param[6];
			playerSelf.Level = (int)param[1];
			playerSelf.NickName =(string)param[2];
			playerSelf.RegistTime =(string)param[3];
			playerSelf.HistoryScore = (int)param[4];
			playerSelf.WeekTopScore = (int)param[5];
		}
		
	}
	/// <summary>
	/// Always saves the static playerSelf, whichever instance triggered the call. It does nothing
	/// while playerSelf is null or equals the meaningless sentinel.
	/// </summary>
	private static void SaveInSession()
	{


		if (IsPlayerValid(playerSelf)) {
			object[] param = GetSaveObj();
			string saveStr = ModelSaveUtil.GetStubString(param);
			EncryptedPlayerPrefs.SetString(playerselfSessionKey, saveStr);
		}
	}
	
	/// <summary>
	/// Fixed tuple layout shared by SaveInSession and every session reader. Reordering these
	/// entries would shift the index casts in LoadFromSession, LoadFromSession_lanrivio and Parase.
	/// </summary>
	private static object[] GetSaveObj()
	{
		return new object[] 
		{
			playerSelf.UserId,
			playerSelf.Level,
			playerSelf.NickName,
			playerSelf.RegistTime,
			playerSelf.HistoryScore,
			playerSelf.WeekTopScore,
			playerSelf.ui,
		};
	}


	/// <summary>
	/// Null returns false. Otherwise the player is valid unless Equals matches the meaningless
	/// sentinel.
	/// </summary>
	public static bool IsPlayerValid(DKSocialPlayer player)
	{
		if (player == null) {
			return false;
		}
		return !player.Equals(DKSocialPlayer.meaningless);
	}
	/// <summary>
	/// GameSession.ComparePlayerInfo sees the new player before the static field is replaced. The
	/// later steps depend on playerSelf already pointing to the new player, because SaveInSession
	/// and the stub setters persist it.
	/// </summary>
	public static void SetSelf(DKSocialPlayer player)
	{
		GameSession.ComparePlayerInfo(player);
		playerSelf = player;
		// A rank score of 0 clears the week top score both locally and in GameSession, and then
		// asks UploadProxy to confirm the reset.
		if(playerSelf.RanksSet.RankScore==0){
			player.resetWeekTopScore();
			UploadProxy.GetInstance().DoConfirmResetWeekScore();
		}
		
		// q is overwritten with the hero cloth id stored locally, so the server's q is not kept
		// for the self player.
		playerSelf.q=GetPlayerSelectHeroCloth()+string.Empty;
		SaveInSession();
		isParaseSuccess=true;
		MyHistoryInGroup = player.hisStub;
		MyCurRankInGroup = player.nowStub;
		playerSelf.RanksSet.SortPlayers();

	}
	
	/// <summary>
	/// Picks the date from this player's dd, then from the last date stored under "dd", then from a
	/// fixed default. It always reads playerSelf, not this instance.
	/// </summary>
	public string GetServerDate()
	{
		DateTime date;
		if (string.IsNullOrEmpty(playerSelf.dd))
		{
			string lastDate = EncryptedPlayerPrefs.GetString(ddMapkey);
			if (string.IsNullOrEmpty(lastDate))
			{
				date = TimeUtil.ParaseDate("2016/01/25");
			}else
			{
				date=TimeUtil.ParaseDate(lastDate);
			}
		} else
		{
			date = TimeUtil.ParaseDate(playerSelf.dd);
		}
		// Month and day are appended as plain integers, so they are not zero-padded.
		StringBuilder sb = new StringBuilder();
		sb.Append(date.Year);
		sb.Append("/");
		sb.Append(date.Month);
		sb.Append("/");
		sb.Append(date.Day);
		return sb.ToString();
	}
	
	public string UserId
	{
		get {
			return sId;
		}
	}

	//用于申请好友时id拼错的混淆
	public void SetUserIdForApplyMsg(string id)
	{
		sId = id;
	}

	public string Date
	{
		get {
			return dd;
		}
		set{
			dd=value;
		}
	}
	public string UU
	{
		get {
			return uu;
		}
	}

	public FriendPlayerSet FriendsSet
	{
		get {
			return w;
		}
		set{
			w = value;
		}
	}

	/// <summary>
	/// The gift flag as a string. It is also used as part of the received-gift pref key in
	/// HadIReceiveGiftFromFri.
	/// </summary>
	public string Gf
	{
		get{
			return gf+string.Empty;
		}
	}
	public string GiftId
	{
		get{
			return gi;
		}
	}
	public List<ApplyFriendsMsg> ApplyFriendsMsgSet
	{
		get {
			return rf;
		}
		set{
			rf = value;
		}
	}
	/// <summary>
	/// Removes the request and adds its player as a friend. If the friend set is invalid, a new set
	/// is created to hold that one friend.
	/// </summary>
	public void MoveApplyFriendToFriendSet(ApplyFriendsMsg msg)
	{
		ApplyFriendsMsgSet.Remove(msg);
		DKSocialPlayer friend = msg.player;
		if (FriendsSet.IsValid()) {
			FriendsSet.MyFriends.Add(friend);
		} else {
			FriendsSet = new FriendPlayerSet();
			FriendsSet.MyFriends = new List<DKSocialPlayer>();
			FriendsSet.MyFriends.Add(friend);
		}
	}
	public void RejectApply(ApplyFriendsMsg msg)
	{
		ApplyFriendsMsgSet.Remove(msg);
	}
	
	public RankPlayerSet RanksSet
	{
		get {
			return pn;
		}
		set{
			pn = value;
		}
	}
	
	public string AchieveMent
	{
		get {
			return acl;
		}
		set{
			acl = value;
		}
	}
	public string Ac
	{
		get {
			return ac;
		}
		set{
			ac = value;
		}
	}
	public string NickName
	{
		get {
			return a;
		}
		set{
			a = value;
			SaveInSession();
		}
	}

	/// <summary>
	/// Maps the stored q code to a role number string. "random" and any unknown code, including the
	/// default q value, return "16". The setter stores the raw value unmapped.
	/// </summary>
	public string RankRole
	{
		get {
			if(q.Equals("random")){
				return "16";
			}
			switch(q){
			case "2000101":
				return "16";
			case "2000102":
				return "18";
			case "2000103":
				return "17";
			case "2000201":
				return "1";
			case "2000301":
				return "2";
			case "2000302":
				return "3";
			case "2000303":
				return "4";
			case "2000401":
				return "5";
			case "2000402":
				return "7";
			case "2000403":
				return "6";
			case "2000501":
				return "8";
			case "2000502":
				return "10";
			case "2000503":
				return "9";
			case "2000601":
				return "11";
			case "2000701":
				return "12";
			case "2000702":
				return "13";
			case "2000801":
				return "15";
			case "2000802":
				return "14";
			default:
				return "16";
			}
		}
		set{
			q = value;
		}
	}
	
	/// <summary>
	/// Stores the chosen id in prefs and also sets it as the self player's q. GetServerRankRole
	/// then returns that id, while RankRole maps it.
	/// </summary>
	public static void SetPlayerSelfSelectHeroCloth(int id){
		EncryptedPlayerPrefs.SetInt("h_dk_selecthero",id);
		PlayerSelf.RankRole=id+string.Empty;
	}
	public static int GetPlayerSelectHeroCloth(){
		return EncryptedPlayerPrefs.GetInt("h_dk_selecthero", 0);
	}
	/// <summary>
	/// Enum.Parse reads the numeric string from RankRole, so the enum value is the role number
	/// itself.
	/// </summary>
	public PhotoInfoUI.RankRoleImageEnum RankRoleImag2Enum()
	{
		return (PhotoInfoUI.RankRoleImageEnum)(int)Enum.Parse(typeof(PhotoInfoUI.RankRoleImageEnum), RankRole);
	}
	
	public string HeadImage
	{
		get {
			return ui;
		}
		set{
			ui = value;
		}
	}
	/// <summary>
	/// HeadImage must be a name or a number of HeadImageEnum, otherwise Enum.Parse throws.
	/// </summary>
	public PhotoInfoUI.HeadImageEnum HeadImage2Enum()
	{
		return (PhotoInfoUI.HeadImageEnum)(int)Enum.Parse(typeof(PhotoInfoUI.HeadImageEnum), HeadImage);
	}
	public string AccountType
	{
		get {
			if (string.IsNullOrEmpty(e)) {
				return string.Empty;
			}
			return e;
		}
	}
	public int WeekTopDistance
	{
		get
		{
			return f;
		}
		set {
			f = value;
		}
	}

	public int Level
	{
		get {
			return j;
		}
		set{
			j = value;
			SaveInSession();
		}
	}
	public int Vip
	{
		get {
			return vip;
		}
		set{
			vip = value;
		}
	}
	public int CurrentRank
	{
		get {
			return n;
		}
		set{
			n = value;
		}
	}
	public int HistoryGroup
	{
		get {
			return hr;
		}
		set{
			hr = value;
		}
	}
	public int HistoryRank
	{
		get {
			return o;
		}
		set{
			o = value;
		}
	}
	/// <summary>
	/// Setting a week score above the history score also raises hs. hs is assigned directly, so
	/// HistoryScore's setter is not called, and the value is then saved once.
	/// </summary>
	public int WeekTopScore
	{
		get {
			return ws;
		}
		set{
		    ws = value;
			if (value > HistoryScore) {
				hs = value;
			}
			SaveInSession();
		}
	}
	/// <summary>
	/// Clearing the week score through its setter saves the session as well. GameSession's own copy
	/// is zeroed separately.
	/// </summary>
	private void resetWeekTopScore()
	{
			WeekTopScore = 0;
			Debug.Log("重置本周最高分");
	        GameSession.GetPlayerInfo().weekHighScore=0;
	}
	
	public int HistoryScore
	{		
		get {
			return hs;
		}
		set{
			hs = value;
			SaveInSession();
		}
	}
	
	public string RegistTime
	{
		get {
			return rt;
		}
		set{
			rt = value;
		}
	}

	/// <summary>
	/// Property wrapper over the public MyRankInGroup field, with no extra logic.
	/// </summary>
	public RankEnum MyRankInGroup1
	{
		set
		{
			MyRankInGroup = value;
		}
		get
		{
			return MyRankInGroup;
		}

	}
	public RankEnum MyRankInGroup;

	public Rank_Stub nowStub;//当前周期的排名的组别、排名、积分
	public Rank_Stub hisStub;//历史积分排名的组别、排名、积分

	/// <summary>
	/// The order of blocks matters. hs is read before hr so that hisStub gets the history score.
	/// nowStub is created with the week score that hs or ws had at that point, and the later ws
	/// block updates nowStub.score. DoResetSomeFlags runs last because it depends on the date check
	/// done earlier.
	/// </summary>
	public static DKSocialPlayer Parase(JsonData data)
	{
		if (data == null) {
			return DKSocialPlayer.meaningless;
		}
		
		var player = new DKSocialPlayer();
		
		// Each field has its own try/catch that swallows any exception. A missing key or a value
		// of the wrong type leaves that field at its default.
		try {
			if(data[chargeOptionEnabledMapkey]!=null){
				player.chargeOptionEnabled=(string)data[chargeOptionEnabledMapkey];
			}
		} catch (Exception e) {
		}
		try {
			if(data[rkMapkey]!=null){
				player.rk=(string)data[rkMapkey];
			}
		} catch (Exception e) {
		}

		try {
			// The id is taken only when the JSON value is an int. For example, 42 becomes "42".
			// Otherwise the id stays empty.
			if (data[sIdMapkey] != null&& data[sIdMapkey].IsInt) {
					player.sId = (int)data[sIdMapkey] + string.Empty;
			}
			
		} catch (Exception e) {
		}
		
		
		try {
			// When the server date differs from the one stored under "dd", or none is stored yet,
			// the new date is saved and ManageTime.IsNewNRDate is set. This makes DoResetSomeFlags
			// clear the daily gift flag.
			if (data[ddMapkey] != null) {
				player.dd = (string)data[ddMapkey];
				string lastDate = EncryptedPlayerPrefs.GetString(ddMapkey);
				if (string.IsNullOrEmpty(lastDate))
				{
					EncryptedPlayerPrefs.SetString(ddMapkey,player.dd);
					ManageTime.IsNewNRDate=true;
				}else{

					DateTime date=TimeUtil.ParaseDate(player.dd);
					if(TimeUtil.ParaseDate(lastDate).CompareTo(date)!=0){
						EncryptedPlayerPrefs.SetString(ddMapkey,player.dd);
						ManageTime.IsNewNRDate=true;
					}
				}
			}
		} catch (Exception e) {
		}
		
		
		try {
			// Only a non-empty uu node is kept, and it is kept as its JSON text.
			if (data[uuMapkey] != null && data[uuMapkey].Count != 0) {
				player.uu = data[uuMapkey].ToJson()+string.Empty;
			}
		} catch (Exception e) {
		}


		try {
			if (data[gfMapkey] != null) {
				player.gf = (int)data[gfMapkey];
			}
		} catch (Exception e) {
		}


		try {
			if (data[giMapkey] != null) {
				player.gi = (string)data[giMapkey];
			}
		} catch (Exception e) {
		}
		
		try {
			if (data[rfMapkey] != null) {
				player.rf = ApplyFriendsMsg.Parase(data[rfMapkey]);
				for(int i=0;i<player.rf.Count;i++) {
					player.rf[i].show();
				}
			}
		} catch (Exception e) {

		}

		try {
			// This block must run before the hr block, because hisStub copies HistoryScore when it
			// is built.
			if (data[hsMapkey] != null) {
				player.hs = (int)data[hsMapkey];
			}
		} catch (Exception e) {

		}

		try {
			// Reversed lookup: index 0 gives group 13 and index 12 gives group 1. An index outside
			// 0..12, or a missing hr key, throws inside the try, so hr and hisStub stay unset.
			int[] records = new int[] {
				13,
				12,
				11,
				10,
				9,
				8,
				7,
				6,
				5,
				4,
				3,
				2,
				1
			};
			player.hr = records[(int)data[hrMapkey]];
			Rank_Stub stub = new Rank_Stub(player.HistoryGroup, 0, player.HistoryScore);
			player.hisStub = stub;
		} catch (Exception e) {
		}

		try {
			// nowStub uses CurrentRank as its group and WeekTopScore as its score. The week score
			// is not parsed yet here, so ws later patches the score in.
			if (data[nMapkey] != null) {
				player.n = (int)data[nMapkey];
				Rank_Stub stub1 = new Rank_Stub(player.CurrentRank, 0, player.WeekTopScore);
				player.nowStub = stub1;
			}
		} catch (Exception e) {
		}


		try {
			if (data[aclMapkey] != null) {
				player.acl = (string)data[aclMapkey];
			}
		} catch (Exception e) {

		}
		
		try {
			// Each gift entry's giftNum is written to prefs under its giftId as the key. If one
			// entry fails, the entries after it are skipped.
			if (data[fglMapkey] != null) {
				player.fgl = data[fglMapkey].ToJson();
				for(int i=0;i<data[fglMapkey].Count;i++){
					EncryptedPlayerPrefs.SetInt(
					data[fglMapkey][i]["giftId"]+string.Empty,(int)data[fglMapkey][i]["giftNum"]
					);

				}
			}
		} catch (Exception e) {

		}
		try {
			if (data[acMapkey] != null) {
				player.ac = (string)data[acMapkey];
			}
		} catch (Exception e) {

		}
		
		try {
			if (data[aMapkey] != null) {
				// An empty server nickname falls back to the nickname in the saved session string,
				// which is slot 2 of the GetSaveObj layout.
				string temName = (string)data[aMapkey];
				if(!string.IsNullOrEmpty(temName)){
					player.a = temName;
				}else{
					ModelStub stub = new ModelStub(EncryptedPlayerPrefs.GetString(playerselfSessionKey));
					if(stub.IsValid){
						object[] param = GetSaveObj();
						ModelSaveUtil.Session2ModifyModel(ref param, stub);
						player.a = (string)param[2];
					}
				}
			}
		} catch (Exception e) {

		}
		
		try {
			if (data[bMapkey] != null) {
				player.b = (string)data[bMapkey];
			}
		} catch (Exception e) {

		}
		
		try {
			if (data[cMapkey] != null) {
				player.c = (string)data[cMapkey];
			}

		} catch (Exception e) {

		}
		try {
			if (data[uiMapkey] != null) {
				player.ui = (string)data[uiMapkey];
			}
			
		} catch (Exception) {
			
		}
		
		try {
			if (data[eMapkey] != null) {
				player.e = (string)data[eMapkey];
			}

		} catch (Exception e) {

		}	
		
		try {
			if (data[fMapkey] != null) {
				player.f = (int)data[fMapkey];
			}

		} catch (Exception e) {

		}
		
		try {
			if (data[gMapkey] != null) {
				player.g = (int)data[gMapkey];
			}

		} catch (Exception e) {

		}
		
		try {
			if (data[hMapkey] != null) {
				player.h = (string)data[hMapkey];
			}

		} catch (Exception e) {

		}
		
		try {
			if (data[iMapkey] != null) {
				player.i = (int)data[iMapkey];
			}

		} catch (Exception e) {

		}		
		
		try {
			if (data[jMapkey] != null) {
				player.j = (int)data[jMapkey];
			}

		} catch (Exception e) {

		}
		
		try {
			if (data[kMapKey] != null) {
				player.k = (int)data[kMapKey];
			}

		} catch (Exception e) {

		}
		
		try {
			if (data[lMapKey] != null) {
				player.l = (int)data[lMapKey];
			}

		} catch (Exception e) {

		}
		try {
			if (data[vipMapkey] != null) {
				player.vip = (int)data[vipMapkey];
			}
			
		} catch (Exception e) {
			
		}
		
		try {
			// Keeps nowStub's score in step with the week score, because nowStub was created
			// before ws was known.
			if (data[wsMapkey] != null) {
				player.ws = (int)data[wsMapkey];
				if (player.nowStub != null) {
					player.nowStub.score = player.ws;
				}
			}

		} catch (Exception e) {

		}
		
		try {
			if (data[qMapkey] != null) {
				player.q = (string)data[qMapkey];
			}

		} catch (Exception e) {

		}


		
		try {
			if (data[rtMapkey] != null) {
				player.rt = (string)data[rtMapkey];
			}
		} catch (Exception e) {

		}
		try {
			if (data[wMapkey] != null) {
				player.w = FriendPlayerSet.Parase(data[wMapkey]);
			}
		} catch (Exception e) {

		}
		
		try {
			if (data[pnMapkey] != null) {
				player.pn = RankPlayerSet.Parase(data[pnMapkey]);
			}
		} catch (Exception e) {

		}
		// Applies the daily reset decided by the dd block above.
		player.DoResetSomeFlags();
		return player;
	}

	public void Show()
	{
		try {
			HDebug.Log(a);
			HDebug.Log(b);
			HDebug.Log(dd);
			HDebug.Log(ui);
			HDebug.Log(acl);
			HDebug.Log(UserId);
			HDebug.Log(NickName);
			HDebug.Log(CurrentRank);
			HDebug.Log(nowStub.g);
			HDebug.Log(nowStub.r);
			HDebug.Log(nowStub.score);
			HDebug.Log(Level);
		} catch {
		}
	}

	/// <summary>
	/// The visible id is a three-digit prefix followed by UserId. Random.Range's upper bound is
	/// exclusive for ints, so the prefix is in 100..998. It is created once and then reused from
	/// prefs.
	/// </summary>
	public string GetUserVisiableID()
	{
		if (string.IsNullOrEmpty(EncryptedPlayerPrefs.GetString("myUserIdPrefix")))
		{
			EncryptedPlayerPrefs.SetString("myUserIdPrefix", UnityEngine.Random.Range(100, 999) + string.Empty);
		}
		return EncryptedPlayerPrefs.GetString("myUserIdPrefix")+UserId;
	}

	/// <summary>
	/// 注意返回值，返回空字符串说明转换失败
	/// </summary>
	/// <returns>The user id, or an empty string if the conversion failed.</returns>
	/// <param name="visableId">Visable identifier.</param>
	public static string VisiableIdToUserId(string visableId)
	{
		// Accepts only strings of digits longer than three characters and strips the three-digit
		// prefix. For example, "123456" gives "456". An empty string passes the digit loop and
		// then returns empty.
		char[] chars = visableId.ToCharArray();
		foreach (char ch in chars) {
			if(ch>='0'&& ch<='9'){
				continue;
			}else{
				return string.Empty;
			}
		}

		if(string.IsNullOrEmpty(visableId)||visableId.Length<=3)
		{
			return string.Empty;
		}
		return visableId.Remove(0,3);
	}
	/// <summary>
	/// 注意返回值，返回true说明转换成功
	/// </summary>
	/// <returns><c>true</c>, if id to user was visiabled,  <c>false</c> otherwise.</returns>
	/// <param name="visableId">Visable identifier.</param>
	/// <param name="useid">Useid.</param>
	public static bool VisiableIdToUserId(string visableId,out string useid)
	{
		// Same check as the one-argument overload, but it reports success through the return value
		// and gives the id through useid.
		useid = string.Empty;
		char[] chars = visableId.ToCharArray();
		foreach (char ch in chars) {
			if(ch>='0'&& ch<='9'){
				continue;
			}else{
				return false;
			}
		}
		
		if(string.IsNullOrEmpty(visableId)||visableId.Length<=3)
		{
			useid = string.Empty;
			return false;
		}
		useid = visableId.Remove(0,3);
		return true;
	}
	
	/// <summary>
	/// Marks the daily gift as not sent for this user when the server date changed during parsing.
	/// </summary>
	public void DoResetSomeFlags()
	{
		if (ManageTime.IsNewNRDate)
		{
			EncryptedPlayerPrefs.SetInt(eKey_gift+UserId,0);
		}
		
	}
	
	/// <summary>
	/// The flag under "gift_" plus UserId is 1 after sending. CanISendGift2FriToday allows a send
	/// only while it is 0, and an absent key counts as 0.
	/// </summary>
	public void IHadSentGift2FriToday()
	{
		EncryptedPlayerPrefs.SetInt(eKey_gift+UserId,1);
	}
	
	public bool CanISendGift2FriToday()
	{
		 return (EncryptedPlayerPrefs.GetInt(eKey_gift+UserId)==0);
	}
	
	
	public bool HadFriSentGift2Me()
	{
		return (gf!=0);
	}
	
	/// <summary>
	/// The key combines the user id, the server date and the gift flag, and it defaults to 1. It
	/// returns true only after IHadReceivedGift has written 0 for the same combination.
	/// </summary>
	public bool HadIReceiveGiftFromFri()
	{
		return (EncryptedPlayerPrefs.GetInt(UserId+dd+Gf,1)==0);
	}
	
	public void IHadReceivedGift()
	{
		EncryptedPlayerPrefs.SetInt(UserId+dd+Gf,0);
	}
	
	//积分比较方法
	public int Compare(DKSocialPlayer x, DKSocialPlayer y)
	{
		// Sorts by week top score from highest to lowest, with nulls placed last. For example,
		// scores 50 and 80 give a positive result, so 80 comes first.
		if (x == null)
		{
			if (y == null)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}
		else
		{
			if (y == null)
			{
				return -1;
			}
			else
			{
				int retval = y.WeekTopScore.CompareTo(x.WeekTopScore);
				return retval;
			}
		}
	}
	/// <summary>
	/// 获取当前玩家的鞋子皮肤,团结决心服务器要知道你是哪个鞋皮
	/// </summary>
	/// <returns>The server rank role.</returns>
	public string GetServerRankRole(){
		return q;
	}
	
	/// <summary>
	/// 标记此玩家是否是作弊者
	/// </summary>
	/// <returns><c>true</c> if this instance is player cheat; otherwise, <c>false</c>.</returns>
	public bool IsPlayerCheat(){
		return !rk.Equals(NORMAL_PLAYER);//非0皆作弊，0表示此玩家不是作弊者
	}

	/// <summary>
	/// 获取第三方支付配置父方法，可从这儿进入
	/// </summary>
	/// <returns>The third pay config.</returns>
	public string GetThirdPayConfig(){
		return chargeOptionEnabled;
	}
}



/// <summary>
/// 团结决心排行榜状态
/// </summary>
public class Rank_Stub
{
	public int g;
	public int r;
	public int score;

	public Rank_Stub()
	{
	}
	
	public Rank_Stub(int group, int rank, int score)
	{
		this.g = group;
		this.r = rank;
		this.score = score;
	}
	/// <summary>
	/// 检验排名数据是否有效
	/// </summary>
	/// <param name="rank"></param>
	/// <returns></returns>
	public static bool IsValid(Rank_Stub rank)
	{
		// A group of 0 marks a stub as having no rank.
		return (rank != null) && rank.g != 0;
	}
	
	/// <summary>
	/// Group 0 returns a prompt text. Any other group returns the group description, followed by
	/// the rank between "第" and "名".
	/// </summary>
	public string GetRankDes()
	{

		if(this.g==0)
		{
			return "快去奔跑吧";
		}
		StringBuilder msg = new StringBuilder("");
		msg.Append(GetGroupDes());
		msg.Append("第");
		msg.Append(this.r);
		msg.Append("名");
		return msg.ToString();
	}

	//获取杯子类型
	public void GetCupType(out CupTypeEnum type,out int starCount){
		// starCount is g mod 3. For example, g = 7 gives 1. The cup type depends only on which
		// enum group g matches, and anything else gives CupType_NONE.
		type = CupTypeEnum.CupType_NONE;
		starCount = g % 3;
		switch ((RankGroupEnum)this.g)
		{
		    case RankGroupEnum.RankGroup_GD_1:
		    case RankGroupEnum.RankGroup_GD_2:
		    case RankGroupEnum.RankGroup_GD_3:
  			type = CupTypeEnum.CupType_Gold;
			break;
		    case RankGroupEnum.RankGroup_NP_1:
		    case RankGroupEnum.RankGroup_NP_2:
		    case RankGroupEnum.RankGroup_NP_3:
		type = CupTypeEnum.CupType_NewPlayer;
			break;
		    case RankGroupEnum.RankGroup_SL_1:
		    case RankGroupEnum.RankGroup_SL_2:
		    case RankGroupEnum.RankGroup_SL_3:
		type = CupTypeEnum.CupType_Sliver;
			
			break;
		    case RankGroupEnum.RankGroup_BR_1:
		    case RankGroupEnum.RankGroup_BR_2:
		    case RankGroupEnum.RankGroup_BR_3:
		type = CupTypeEnum.CupType_Bronze;
			
			break;
			//大师组现在是没有奖励的，但不知道以后会不会有
		    case RankGroupEnum.RankGroup_DD_3:
			type = CupTypeEnum.CupType_Diamond;
			break;
		    case RankGroupEnum.RankGroup_NONE:
		    default:
				type = CupTypeEnum.CupType_NONE;
			break;
		}

	}
	
	/// <summary>
	/// Maps every sub-group of a tier to the same tier label. Group 0 and unknown values return an
	/// empty string.
	/// </summary>
	string GetGroupDes()
	{

		switch ((RankGroupEnum)this.g)
		{
		    case RankGroupEnum.RankGroup_GD_1:
		    case RankGroupEnum.RankGroup_GD_2:
		    case RankGroupEnum.RankGroup_GD_3:
			return "黄金组";
			
		    case RankGroupEnum.RankGroup_NP_1:
		    case RankGroupEnum.RankGroup_NP_2:
		    case RankGroupEnum.RankGroup_NP_3:
			return "新手组";
			
		    case RankGroupEnum.RankGroup_SL_1:
		    case RankGroupEnum.RankGroup_SL_2:
		    case RankGroupEnum.RankGroup_SL_3:
			
			return "白银组";
			
		    case RankGroupEnum.RankGroup_BR_1:
		    case RankGroupEnum.RankGroup_BR_2:
		    case RankGroupEnum.RankGroup_BR_3:
			return "青铜组";
			
		    case RankGroupEnum.RankGroup_DD_3:
			return "大师组";
		    case RankGroupEnum.RankGroup_NONE:
		    default:
			return string.Empty;
		}

    }
}
/// <summary>
/// A friend request. It wraps the requester parsed as a full DKSocialPlayer, together with the id
/// and group sent with the request.
/// </summary>
public class ApplyFriendsMsg
{
	public string tableid;
	public string userid;
	public string rankGroup;
	public DKSocialPlayer player;
	
	ApplyFriendsMsg()
	{

	}
	
	/// <summary>
	/// Null or empty data returns a new empty list. Each element is parsed as a player, so its
	/// parse side effects, such as the date and gift prefs, run once per request.
	/// </summary>
	public static List<ApplyFriendsMsg> Parase(JsonData data)
	{
		if (data == null||data.Count==0) {
			return new List<ApplyFriendsMsg>();
		}
		
		List<ApplyFriendsMsg> applyFriendsSet = new List<ApplyFriendsMsg>();
		for(int i=0;i<data.Count;i++){
			DKSocialPlayer player = DKSocialPlayer.Parase(data[i]);
			// tableid is copied from the id that the player parse found. It is taken before userid
			// below overwrites the player's id.
			ApplyFriendsMsg msg = socialPlayer2ApplyFriendsMsg(player);
			player.RanksSet = RankPlayerSet.GenerateForApplyMsg();
			// If userId or applyUserGroup is missing or has the wrong type, the exception is
			// swallowed. The request is still added with whatever was set up to that point.
			try {
				msg.userid = (int)data[i]["userId"]+string.Empty;
				player.SetUserIdForApplyMsg(msg.userid);
				msg.rankGroup = (string)data[i]["applyUserGroup"];
				player.RanksSet.SetGroupByApplyMsg(msg.rankGroup);
			} catch (Exception e) {
			}
			applyFriendsSet.Add(msg);
		}
		return applyFriendsSet;
	}
	
	/// <summary>
	/// Fills only tableid and player. userid and rankGroup are set by the caller.
	/// </summary>
	static ApplyFriendsMsg socialPlayer2ApplyFriendsMsg(DKSocialPlayer player)
	{
		ApplyFriendsMsg friendMsg = new ApplyFriendsMsg(){
				tableid = player.UserId,
				player = player
			};
		return friendMsg;
	}

	internal void show()
	{
		HDebug.Log(tableid);
	}
}
/// <summary>
/// Plain data holder for an activity entry. It has no parsing logic here.
/// </summary>
public class ActivityNet
{
	public int id;
	public string name;
	public string platform;
	public string startTime;
	public string endTime;
	public int type;
	public string desc;
}



/// <summary>
/// 游戏内部的奖励，可能是服务器端的玩家等级已经提升之后，再提供的等级奖励包
/// </summary>
public class RewardNet
{
	//新手组奖励。
	private const string npRankAward = "3010,500;3011,0;3010,450;3011,0;3010,400;3011,0;3010,350;3011,0;3010,350;3011,0;3010,350;3011,0;3010,350;3011,0;3010,350;3011,0;3010,350;3011,0;" +
			"3010,350;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;" +
				"3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0";

	//青铜组奖励
	private const string brRankAward = "3010,500;3011,0;3010,450;3011,0;3010,400;3011,0;3010,350;3011,0;3010,350;3011,0;3010,350;3011,0;3010,350;3011,0;3010,350;3011,0;3010,350;3011,0;" +
			"3010,350;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;3010,300;3011,0;" +
				"3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0;3010,200;3011,0";
	public string id;
	public int count;
	
	/// <summary>
	/// Null data returns null. The id is read from key "a" and the count from key "b", and a
	/// missing key or a wrong type throws.
	/// </summary>
	public static RewardNet Parase(JsonData data)
	{
		if (data == null) {
			return null;
		}
		RewardNet net = new RewardNet();
		net.id = (string)data["a"];
		net.count = (int)data["b"];
		return net;
	}
}
/// <summary>
/// 成就类型：用于服务端发送的成就类型
/// </summary>
public class Achivement
{
	public string id;
	public int count;
	/// <summary>
	/// Reads "id" as a string and "count" as an int.
	/// </summary>
	public static Achivement Parase(JsonData data)
	{
		Achivement net = new Achivement();
		net.id = (string)data["id"];
		net.count = (int)data["count"];
		return net;
	}
}
/// <summary>
/// 挑战类 信息
/// </summary>
public class ChallengeNet
{
	public int id;
	public int fubenId;//副本ID
	public int playCount;//闯关次数
	public int ON_OFF;//开启或关闭
	public string ON_Time;//开启关闭时间
}



/// <summary>
/// Plain record of one past rank entry, with the fields described below.
/// </summary>
public class MyRankRecord
{
//	rankName：过往排名组（14位新手组1名，13位新手组2名，12位新手组3名，11位青铜组1名，10位青铜组2名，9位青铜组3名，8位白银组1名，7位白银组2名，6位白银组3名，5位黄金组1名，4位黄金组2名，3位黄金组3名）
//	rankNum：该组别中的名次（0正常显示，其他显示为——）
//	gainTime,获得排名时间
	public string rankName;
	public int rankNum;
	public string gainTime;
}

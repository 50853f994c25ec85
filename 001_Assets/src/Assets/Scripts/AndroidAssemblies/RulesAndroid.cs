/*
 * Models promotional gift-bag rules for the Android build. Each RulesAndroid comes either from a
 * server JSON object or from one of six hard-coded defaults. A UI rule lists gift-bag ids for the
 * main menu, while a pop rule randomly opens a gift-bag window when the player reaches certain
 * view ids. RulesAndroidSet parses a JSON array into rules, appends the built-in default UI rule
 * and sorts them by priority. Its static RuleSet must be assigned before the static queries return
 * anything other than false. Whether a rule is active is decided by showTimeType, start/end dates
 * and an optional daily clock range.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public class RulesAndroid : IWorkingTime, RulesAndroidRemote, IComparer<RulesAndroid>
{


    /// <summary>
    /// Keys read from each rule's JSON object by GenerateRule. A lookup or cast that throws for any
    /// of them except timeInterval sends the whole rule to the catch that returns Meaningless.
    /// </summary>
    private const string typeMapkey = "type";
    private const string descMapKey = "desc";
    private const string nameMapkey = "name";
    private const string discountMapKey = "discount";
    private const string startTimeMapkey = "startTime";
    private const string endTimeMapKey = "endTime";
    private const string giftIdMapKey = "giftId";
    private const string idMapkey = "id";
    private const string provinceNameMapkey = "provinceName";
    private const string showTimeTypeMapkey = "showTimeType";
    private const string showUIMapkey = "showUI";
    private const string showUIRateMapkey = "showUIRate";
    private const string timeIntervalMapkey = "timeInterval";


    /// <summary>
    /// Sort key used by Compare, with higher values first. Parsed rules get 1, the static defaults
    /// keep 0, and Meaningless is set to -1 after a failed parse.
    /// </summary>
    private int priority;
    private int id;


    /// <summary>
    /// Values match the JSON "type" numbers. Rules built through the parameterless constructor keep
    /// the field's default of 0, so both IsShowUIRule and IsPopUIRule return false for them.
    /// </summary>
    private enum RuleTypeEnum
    {
        RuleType_UI = 1,
        RuleType_Pop = 2
    }



    /// <summary>
    /// The JSON showTimeType int is cast without range checking. Any value other than 0 or 1 goes
    /// through the date check in IsWorking, but only exactly 2 gets the daily clock check in
    /// SetBagOnUIAtMostTwo and PopABagView.
    /// </summary>
    private enum ShowTimeTypeEnum
    {
        DonotShow = 0,
        AllDay,
        TimeInterval,
    }


    private RuleTypeEnum ruleType;
    private ShowTimeTypeEnum showTimeType;
    /// <summary>
    /// Parsed with DateTime.TryParse in IsWorking. If either fails to parse, the rule is inactive
    /// unless it is AllDay.
    /// </summary>
    private string startTime;
    private string endTime;

    private string desc;
    private string name;

    /// <summary>
    /// Daily "H:m:s" range taken from the JSON "timeInterval" value split on '-'. When that value
    /// is missing or malformed, it falls back to 00:00:00 and 24:00:00, which covers the whole day.
    /// </summary>
    private string timeInterval_begin;
    private string timeInterval_end;

    private RuleGiftBagContent ruleGiftBagContent;
    private RulePopBagContent rulePopBagContent;



    private RuleSaleContent ruleSaleContent;

    /// <summary>
    /// 不带任何参数的构造函数，用来生成defaultRule && meaningless
    /// 更为保险的方式
    /// </summary>
    private RulesAndroid()
    {

    }
    /// <summary>
    /// Builds the hard-coded rules. Index 1 is the all-day UI rule, and indexes 2 to 6 are all-day
    /// pop rules for the view ids 2, 1, 0, 7 and 10 listed in RulesAndroidConstants. Any other
    /// index leaves every field at its default.
    /// </summary>
    private RulesAndroid(int i)
    {
        if (i == 1)
        {
            this.ruleType = RuleTypeEnum.RuleType_UI;
            this.showTimeType = ShowTimeTypeEnum.AllDay;
            // Pairs are written as "id:count". RuleGiftBagContent keeps only the ids, in the order
            // written, so this becomes 4001001, 4001003, 4001004, 4001005, 4001002.
            string giftIdSet = "4001001:100,4001003:100,4001004:100," +
                            "4001005:100,4001002:100";
            this.ruleGiftBagContent = new RuleGiftBagContent(giftIdSet, (int)showTimeType);
        }
        else if (i == 2)
        {
            this.ruleType = RuleTypeEnum.RuleType_Pop;
            this.showTimeType = ShowTimeTypeEnum.AllDay;
            string giftIdSet = "4001001:1,4001005:1,4001002:1";
            string placementid = "2";
            string rate = "100";
            this.rulePopBagContent = new RulePopBagContent(giftIdSet, placementid, rate);
        }
        else if (i == 3)
        {
            this.ruleType = RuleTypeEnum.RuleType_Pop;
            this.showTimeType = ShowTimeTypeEnum.AllDay;
            string giftIdSet = "4001003:2,4001004:2,4001005:1";
            string placementid = "1";
            // RulePopBagContent stores rates in reverse, so this list becomes 75, 10, 10. The
            // first pop request uses 75%, the next two use 10%, and then the cycle starts again.
            string rate = "10,10,75";
            this.rulePopBagContent = new RulePopBagContent(giftIdSet, placementid, rate);
        }
        else if (i == 4)
        {
            this.ruleType = RuleTypeEnum.RuleType_Pop;
            this.showTimeType = ShowTimeTypeEnum.AllDay;
            string giftIdSet = "4001003:2,4001004:2";
            string placementid = "0";
            string rate = "75,30,10";
            this.rulePopBagContent = new RulePopBagContent(giftIdSet, placementid, rate);
        }
        else if (i == 5)
        {
            this.ruleType = RuleTypeEnum.RuleType_Pop;
            this.showTimeType = ShowTimeTypeEnum.AllDay;
            string giftIdSet = "4001001:1";
            string placementid = "7";
            string rate = "10,50";
            this.rulePopBagContent = new RulePopBagContent(giftIdSet, placementid, rate);
        }
        else if (i == 6)
        {
            this.ruleType = RuleTypeEnum.RuleType_Pop;
            this.showTimeType = ShowTimeTypeEnum.AllDay;
            string giftIdSet = "4001001:1";
            string placementid = "10";
            string rate = "75,30";
            this.rulePopBagContent = new RulePopBagContent(giftIdSet, placementid, rate);
        }

    }

    /// <summary>
    /// Holds the ordered gift-bag ids of a UI rule. When parsing failed, the array stays null and
    /// every getter returns -1 or false instead of touching it.
    /// </summary>
    private class RuleGiftBagContent
    {
        /// <summary>
        /// 采用一个数组来数字化  这些礼包Id
        /// 按下标确保他们的出现顺序。
        /// </summary>
        private int[] giftBagSet;
        private bool isValid;

        public RuleGiftBagContent(string giftIdSet, int showTimeType)
        {
            // The order of the two replacements matters. Turning ',' into ';' first keeps pairs
            // apart before ':' becomes ','. For example, "4001001:100,4001003:100" becomes
            // "4001001,100;4001003,100". Swapping the two lines would turn every separator into
            // ';'.
            giftIdSet = giftIdSet.Replace(',', ';');
            giftIdSet = giftIdSet.Replace(':', ',');
            ModelStub stubGiftIdSet = new ModelStub(giftIdSet);
            isValid = stubGiftIdSet.IsValid;
            if (!stubGiftIdSet.IsValid)
            {
                return;
            }
            giftBagSet = new int[stubGiftIdSet.SingleElements.Length];
            for (int i = 0; i < stubGiftIdSet.SingleElements.Length; i++)
            {
                // Only the first element of each pair, the id, is kept. A non-numeric id makes
                // int.Parse throw out of the constructor.
                giftBagSet[i] = int.Parse(stubGiftIdSet.SingleElements[i][0]);
            }

        }
        public bool IsValid()
        {
            return isValid;
        }



        /// <summary>
        /// Returns -1 for invalid content. A preferIndex outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int PeekAGiftBagId(int preferIndex = 0)
        {
            if (isValid)
            {
                return giftBagSet[preferIndex];
            }
            return -1;
        }

        public int GetBagSetCount()
        {
            if (isValid)
                return giftBagSet.Length;
            return -1;
        }
    }

    /// <summary>
    /// Holds a pop rule's weighted gift ids, the view ids it fires on, and a cycle of pop chances.
    /// popRateIndex selects the chance for the next request.
    /// </summary>
    private class RulePopBagContent
    {
        /// <summary>
        /// 弹礼包接口的礼包Id 和弹出的权重
        /// </summary>
        public Dictionary<string, string> popBagAndWeight;
        /// <summary>
        /// 弹窗的界面id
        /// </summary>
        public List<int> placeMentIdSet;
        /// <summary>
        /// 弹窗的几率，0~100之间
        /// 如果为0，则不弹窗
        /// </summary>
        public List<int> popRate;
        private bool isValid;
        private int popRateIndex;

        public RulePopBagContent(string giftIdSet, string placementid, string rate)
        {
            giftIdSet = giftIdSet.Replace(',', ';');
            giftIdSet = giftIdSet.Replace(':', ',');
            ModelStub stubGiftIdSet = new ModelStub(giftIdSet);

            // Placement and rate strings are plain comma lists, so only ',' is turned into ';'
            // before parsing.
            placementid = placementid.Replace(',', ';');
            ModelStub stubPlacementid = new ModelStub(placementid);

            rate = rate.Replace(',', ';');
            ModelStub stubRate = new ModelStub(rate);

            this.isValid = stubGiftIdSet.IsValid && stubPlacementid.IsValid && stubRate.IsValid;
            if (!isValid)
            {
                return;
            }

            // Fills popBagAndWeight with gift id keys and weight values from the "id:weight" pairs
            // rewritten above.
            stubGiftIdSet.GetModelStubContent(out popBagAndWeight, ModelStub.ModelStubOptionEnum.OutOption_KVP);

            string[] viewidSet = stubPlacementid.AllElements;
            placeMentIdSet = new List<int>(viewidSet.Length);
            // The ids are added in reverse order. That has no effect on IsViewIdInPlacementIdSet,
            // which only uses Contains.
            for (int i = viewidSet.Length - 1; i >= 0; i--)
            {
                placeMentIdSet.Add(int.Parse(viewidSet[i]));
            }

            string[] rateSet = stubRate.AllElements;
            popRate = new List<int>(rateSet.Length);
            // Reversed as well. For example, "75,30,10" becomes 10, 30, 75, so the first request
            // uses a 10% chance.
            for (int i = rateSet.Length - 1; i >= 0; i--)
            {
                popRate.Add(int.Parse(rateSet[i]));
            }

        }

        public bool IsValid()
        {
            return isValid;
        }

        public bool IsViewIdInPlacementIdSet(int viewid)
        {
            return placeMentIdSet.Contains(viewid);
        }


        /// <summary>
        /// Runs one pop attempt. First a roll in 0..99 must fall below the current rate, so a rate
        /// of 0 never pops and 100 always passes. Then one gift id is picked by weight. When
        /// shiedBag is "true", it returns before popRateIndex advances.
        /// </summary>
        public void RequestRandomPop()
        {
            if (GameSession.shiedBag.Equals("true"))
            {
                return;
            }
            int wishRate = popRate[popRateIndex];
            if (UnityEngine.Random.Range(0, 100) < wishRate)
            {
                // This enumerator is taken before the foreach below. The foreach only reads the
                // dictionary, so the enumerator stays valid for the weighted walk.
                var etor = popBagAndWeight.GetEnumerator();

                int popBagId = 0;
                int wishWeight = 0;
                bool isAppropriate = false;
                int totalWeight = 0;
                foreach (var kvp in popBagAndWeight)
                {
                    totalWeight += int.Parse(kvp.Value);
                }
                // Weighted pick over cumulative weights, in the dictionary's enumeration order.
                // With weights 1, 1, 1 the total is 3. A prob of 0 picks the first id, 1 the
                // second and 2 the third. A total of 0 leaves popBagId at 0, which matches no
                // window.
                int prob = UnityEngine.Random.Range(0, totalWeight);
                while (etor.MoveNext() && !isAppropriate)
                {
                    wishWeight += int.Parse(etor.Current.Value);
                    if (prob < wishWeight)
                    {
                        popBagId = int.Parse(etor.Current.Key);
                        isAppropriate = true;
                    }
                }

                // A window opens only when ParaseData is true and IsAllowShowBag allows the chosen
                // id. The five ids match the bag ids in SMSConstants, and any other id opens
                // nothing.
                if (NetWorkProxy.instance.ParaseData
                    && GameSession.IsAllowShowBag(popBagId))
                {
                    if (popBagId == 4001001)
                    {
                        UIPopManager.ShowWindow(WindowID.WindowID_Bag_MYY);
                    }
                    else if (popBagId == 4001002)
                    {
                        UIPopManager.ShowWindow(WindowID.WindowID_Bag_DAOJU);
                    }
                    else if (popBagId == 4001003)
                    {
                        UIPopManager.ShowWindow(WindowID.WindowID_Bag_XINSHOU);
                    }
                    else if (popBagId == 4001004)
                    {
                        UIPopManager.ShowWindow(WindowID.WindowID_Bag_MEIRI);
                    }
                    else if (popBagId == 4001005)
                    {
                        UIPopManager.ShowWindow(WindowID.WindowID_Bag_CHONGZHI);
                    }

                }
            }
            // Advances after every attempt that got past the shiedBag check, whether or not a
            // window opened. With rates 75, 10, 10, the fourth call uses 75 again.
            popRateIndex++;
            popRateIndex %= popRate.Count;
        }

    }

    /// <summary>
    /// Built when the type is initialised, with priority 0. RulesAndroidSet appends DefaultRule to
    /// every set. Because it is an AllDay UI rule, it always passes IsShowUIRule and IsWorking.
    /// </summary>
    private static RulesAndroid defaultRule = new RulesAndroid(1);
    public static RulesAndroid defaultPopRule1 = new RulesAndroid(2);
    public static RulesAndroid defaultPopRule2 = new RulesAndroid(3);
    public static RulesAndroid defaultPopRule3 = new RulesAndroid(4);
    public static RulesAndroid defaultPopRule4 = new RulesAndroid(5);
    public static RulesAndroid defaultPopRule5 = new RulesAndroid(6);

    /// <summary>
    /// Shared sentinel returned by both GenerateRule overloads on failure or empty input. Its type
    /// is 0, so it is neither a UI nor a pop rule, and HasPopUIRule tests for it by reference.
    /// </summary>
    private static RulesAndroid meaningless = new RulesAndroid();

    public static RulesAndroid DefaultRule
    {
        get { return defaultRule; }
    }


    private class RuleSaleContent
    {
        public string id;
        public int extraCount;
        public string desc;

        public RuleSaleContent()
        {

        }
    }

    public static RulesAndroid Meaningless
    {
        get { return meaningless; }
    }


    public int Id
    {
        get { return id; }
        set { id = value; }
        
    }
    /// <summary>
    /// Builds a rule from one JSON object. Any exception outside the timeInterval block returns
    /// Meaningless instead of a partial rule. A type other than 1 or 2 returns a rule with no
    /// content whose type is 0.
    /// </summary>
    public static RulesAndroid GenerateRule(JsonData jsonData)
    {
        try
        {
            HDebug.Log(jsonData.ToJson());
            RulesAndroid newRule = new RulesAndroid();
            newRule.priority = 1;
            newRule.Id = (int)jsonData[idMapkey];
            newRule.name = (string)jsonData[nameMapkey];
            newRule.desc = (string)jsonData[descMapKey];
            string provicenName = (string)jsonData[provinceNameMapkey];
            newRule.startTime = (string)jsonData[startTimeMapkey];
            newRule.endTime = (string)jsonData[endTimeMapKey];

            int showTimeType = (int)jsonData[showTimeTypeMapkey];
            newRule.showTimeType = (ShowTimeTypeEnum)showTimeType;

            try
            {
                // For example, "08:00:00-22:00:00" gives begin "08:00:00" and end "22:00:00". A
                // missing key, a bad cast or a value without '-' lands in the catch, which uses
                // the whole-day default.
                string[] interval = ((string)jsonData[timeIntervalMapkey]).Split('-');
                newRule.timeInterval_begin = interval[0];
                newRule.timeInterval_end = interval[1];
            }
            catch (Exception e)
            {
                string[] interval = "00:00:00-24:00:00".Split('-');
                newRule.timeInterval_begin = interval[0];
                newRule.timeInterval_end = interval[1];
            }



            int ruleType1 = 1;
            int ruleType2 = 2;
            int type = (int)jsonData[typeMapkey];
            if (type == ruleType1)
            {
                newRule.ruleType = RuleTypeEnum.RuleType_UI;
                string giftIdSet = (string)jsonData[giftIdMapKey];
                newRule.ruleGiftBagContent = new RuleGiftBagContent(giftIdSet, showTimeType);
            }
            else if (type == ruleType2)
            {
                newRule.ruleType = RuleTypeEnum.RuleType_Pop;
                string giftIdSet = (string)jsonData[giftIdMapKey];
                string placementId = (string)jsonData[showUIMapkey];
                string wishRate = (string)jsonData[showUIRateMapkey];
                newRule.rulePopBagContent = new RulePopBagContent(giftIdSet, placementId, wishRate);
            }

            newRule.ruleSaleContent = new RuleSaleContent();

            return newRule;
        }
        catch
        {
            // This changes the single shared Meaningless instance, so every holder of it sees
            // priority -1. Under Compare it then sorts after DefaultRule's 0.
            meaningless.priority = -1;
            return meaningless;
        }
    }

    /// <summary>
    /// 由规则字符串生成RulesAndroid实例
    /// 字符串为空时返回Meaningless
    /// </summary>
    /// <param name="s"> 解析来的规则字符串 </param>
    /// <returns></returns>
    public static RulesAndroid GenerateRule(string s)
    {
        // For null or empty input it returns the shared Meaningless. Otherwise it returns a new
        // rule with every field at its default (type 0, DonotShow, priority 0). Nothing is read
        // from s.
        if (string.IsNullOrEmpty(s))
        {
            return Meaningless;
        }
        RulesAndroid rule = new RulesAndroid();




        return rule;
    }

    /// <summary>
    /// Parses both "H:m:s" strings into TimeSpans and compares the local time of day, with both
    /// ends inclusive. With 08:00:00-22:00:00, the result is true at 22:00:00 and false at
    /// 22:00:01. begin is expected to be no later than end. Fewer than three parts or non-numeric
    /// parts throw.
    /// </summary>
    public bool IsInTime(string timebegin, string timeend)
    {

        string[] timebeginArr = timebegin.Split(':');
        TimeSpan TimeSpanbegin = new TimeSpan(int.Parse(timebeginArr[0]), int.Parse(timebeginArr[1]), int.Parse(timebeginArr[2]));
        string[] timeendArr = timeend.Split(':');
        TimeSpan TimeSpanend = new TimeSpan(int.Parse(timeendArr[0]), int.Parse(timeendArr[1]), int.Parse(timeendArr[2]));
        DateTime dt = DateTime.Now;
        TimeSpan nowdt = new TimeSpan(dt.Hour, dt.Minute, dt.Second);
        return nowdt.CompareTo(TimeSpanbegin) >= 0 && nowdt.CompareTo(TimeSpanend) <= 0;

    }
    /// <summary>
    /// AllDay and DonotShow return immediately. Otherwise "now" must lie strictly between the
    /// parsed start and end dates, so a time exactly at either bound counts as outside. A negative
    /// nowdateLong means DateTime.Now, and any other value is decoded with DateTime.FromBinary.
    /// </summary>
    public bool IsWorking(long nowdateLong = -1)
    {
        if (this.showTimeType == ShowTimeTypeEnum.AllDay)
        {
            return true;
        }
        if (this.showTimeType == ShowTimeTypeEnum.DonotShow)
        {
            return false;
        }

        DateTime nowTime ;
        if (nowdateLong < 0)
        {
            nowTime = DateTime.Now;
        }
        else
        {
            nowTime = DateTime.FromBinary(nowdateLong);
        }
        
        DateTime start;
        DateTime end;
        if (DateTime.TryParse(startTime, out start) && DateTime.TryParse(endTime, out end))
        {
            return  nowTime.CompareTo(start) > 0 && nowTime.CompareTo(end) < 0;
        }
        return false;
    }


    public bool IsShowUIRule()
    {
        return ruleType == RuleTypeEnum.RuleType_UI;
    }
    public bool IsPopUIRule()
    {
        return ruleType == RuleTypeEnum.RuleType_Pop;
    }

    /// <summary>
    /// 根据 UI规则，取得UI上的礼包按钮
    /// 当showTimeType为DonotShow，或为TimeInterval且不在时间段内时直接返回
    /// </summary>
    public void SetBagOnUIAtMostTwo()
    {
        // IsValid is called on ruleGiftBagContent without a null check. That content is assigned
        // for UI rules, which is what ShowBagUIAtMostTwo passes in. The daily clock range is
        // checked only for TimeInterval.
        if (  !ruleGiftBagContent.IsValid()  ||
                showTimeType == ShowTimeTypeEnum.DonotShow  ||
                (showTimeType == ShowTimeTypeEnum.TimeInterval && 
                 !IsInTime(timeInterval_begin,timeInterval_end))
            )
        {
            return;
        }

        GameObject xinshoubag = MainMenuView.GetInstance().newPlayerButton;
        GameObject dailybag = MainMenuView.GetInstance().myyButton;

        List<int> bags = new List<int>();

    }

    /// <summary>
    /// 根据弹出规则，按几率随机弹出一个礼包界面
    /// </summary>
    public void PopABagView()
    {

        // The date window has already been checked by IsWorking in getViewPopRule. This adds the
        // daily clock range for TimeInterval rules before rolling.
        if ( !rulePopBagContent.IsValid() ||
                    showTimeType == ShowTimeTypeEnum.DonotShow ||
                    (showTimeType == ShowTimeTypeEnum.TimeInterval &&
                     !IsInTime(timeInterval_begin, timeInterval_end))
            )
        {
            return;
        }
        rulePopBagContent.RequestRandomPop();
    }

    /// <summary>
    /// getViewPopRule tests IsPopUIRule first, so this is reached only for rules whose
    /// rulePopBagContent is assigned.
    /// </summary>
    public bool IsViewIdFix(int viewid)
    {
        if (rulePopBagContent.IsValid())
        {
            return rulePopBagContent.IsViewIdInPlacementIdSet(viewid);
        }
        return false;
    }
    /// <summary>
    /// Orders by descending priority and ignores the instance it is called on. That is why
    /// RulesAndroidSet can pass DefaultRule as the comparer. Priorities 1, 1, 0 put the parsed
    /// rules before DefaultRule. List.Sort is not stable, so rules with equal priority may change
    /// order.
    /// </summary>
    public int Compare(RulesAndroid x, RulesAndroid y)
    {
        if (x.priority > y.priority)
            return -1;
        else if (x.priority == y.priority)
            return 0;
        return 1;
    }
}

/// <summary>
/// View ids that a pop rule's "showUI" list refers to. IsViewIdFix matches them against the
/// integers parsed from that list.
/// </summary>
public class RulesAndroidConstants
{
    /// <summary>
    /// 就是 使用 HeroRebornView>...
    /// </summary>
    public const int HEROREBORN_VIEW_ID = 0;
    /// <summary>
    /// 就是所有打开的View , game 调用 back2MainMenu()
    /// </summary>
    public const int GAME_BACK2MAINMENU_ID = 1;       
    /// <summary>
    /// 第一次进入主界面
    /// </summary>
    public const int FIRST_ENTERMAINMENU_ID = 2;
    /// <summary>
    /// 去抓娃娃 返回主界面
    /// </summary>
    public const int PRESS_BACK2HOMEBTN_ID = 3;
    /// <summary>
    /// LabView Button
    /// </summary>
    public const int PRESS_LABBTN_ID = 4;
    /// <summary>
    /// RoleView Button
    /// </summary>
    public const int PRESS_ROLEBTN_ID = 5;
    /// <summary>
    /// ShopView Button
    /// </summary>
    public const int PRESS_SHOPBTN_ID = 6;
    /// <summary>
    /// RankView
    /// </summary>
    public const int PRESS_RANKBTN_ID = 7;
    /// <summary>
    /// TaskView
    /// </summary>
    public const int PRESS_TASKBTN_ID = 8;
    /// <summary>
    /// SignIn View
    /// </summary>
    public const int PRESS_SIGNBTN_ID = 9;
    /// <summary>
    /// Activity View
    /// </summary>
    public const int PRESS_ACTIVITYBTN_ID = 10;
}

/// <summary>
/// Ordered collection of rules that answers which pop rule fires for a view and which UI rule
/// drives the main-menu bag buttons.
/// </summary>
public class RulesAndroidSet : IPopBagRule, IShowBagRule, RulesAndroidSetRemote
{
    /// <summary>
    /// Stays null until assigned through RuleSet. The static Has methods return false while it is
    /// null.
    /// </summary>
    private static RulesAndroidSet rules;

    private List<RulesAndroid> ruleSet;
    private RulesAndroid showUIRule;

    /// <summary>
    /// Each array element is parsed on its own, and a failed element adds the shared Meaningless.
    /// An exception from Count or indexing stops the loop but keeps the rules already added.
    /// </summary>
    public RulesAndroidSet(JsonData jsondata)
    {
        ruleSet = new List<RulesAndroid>();
        try
        {
            for (int i = 0; i < jsondata.Count; i++)
            {
                RulesAndroid rule = RulesAndroid.GenerateRule(jsondata[i]);
                ruleSet.Add(rule);
            }
        }
        catch
        {
        }
        //最后一条并不是经由服务器获取而是写在客户端的的规则
        //如果万一服务器获取的规则有错误那规则会使用这条写在客户端的规则
        ruleSet.Add(RulesAndroid.DefaultRule);
        // Descending priority puts parsed rules (1) before DefaultRule (0) and failed entries (-1)
        // last.
        ruleSet.Sort(RulesAndroid.DefaultRule);
    }


    public static RulesAndroidSet RuleSet
    {
        set { rules = value; }
        get { return rules; }
    }

    public static bool HasShowUIRule()
    {
        if (RuleSet == null)
        {
            return false;
        }
        return RuleSet.ShowUIRule != null;
    }

    public static bool HasPopUIRule(int viewId = 0)
    {
        if (RuleSet == null)
        {
            return false;
        }
        return RuleSet.getViewPopRule(viewId) != RulesAndroid.Meaningless;

    }


    /// <summary>
    /// 根据ViewId，返回合法的PopBagRule。
    /// 在调用前，仍应Check时间有效性
    /// </summary>
    /// <param name="viewid"></param>
    private RulesAndroid getViewPopRule(int viewid)
    {
        // Returns the first rule in sorted order that is a pop rule, is inside its date window and
        // lists viewid. Otherwise it returns Meaningless.
        for (int i = 0; i < ruleSet.Count; i++)
        {
            RulesAndroid rule = ruleSet[i];
            if (rule.IsPopUIRule() && rule.IsWorking() && rule.IsViewIdFix(viewid))
            {
                return rule;
            }
        }
        return RulesAndroid.Meaningless;
    }


    public void PopABagView(int viewid = 0)
    {
        getViewPopRule(viewid).PopABagView();
    }


    /// <summary>
    /// 需要去显示在UI上的规则
    /// 时间有效性检测
    /// </summary>
    public RulesAndroid ShowUIRule
    {
        get
        {
            // Caches the first working UI rule and never rescans once it is found, so a rule whose
            // window later closes stays cached. DefaultRule is always in the list and always
            // passes, so this getter never returns null for a constructed set.
            for (int i = 0; i < ruleSet.Count && showUIRule == null; i++)
            {
                RulesAndroid rule = ruleSet[i];
                if (rule.IsShowUIRule() && rule.IsWorking())
                {
                    showUIRule = rule;
                }
            }
            return showUIRule;
        }

    }






    public void ShowBagUIAtMostTwo()
    {
        if (ShowUIRule != null)
        {
            ShowUIRule.SetBagOnUIAtMostTwo();
        }
    }

    /// <summary>
    /// 先隐藏所有可能要出现的礼包按钮
    /// </summary>
    /// <param name="bagBtns"></param>
    public void InitShowBagUI(params GameObject[] bagBtns)
    {
        // Since ShowUIRule is never null for a constructed set, every button passed in is hidden.
        if (ShowUIRule != null)
        {
            foreach(GameObject g in bagBtns)
            {
                g.SetActive(false);
            }
        }
    }


}

/// <summary>
/// Product ids kept as strings. The five gift-bag ids are the ones RequestRandomPop maps to
/// windows.
/// </summary>
public class SMSConstants
{
    public const string XinShouBag = "4001003";
    public const string MYYBAG = "4001001";
    public const string DaojuBag = "4001002";
    public const string MeiRiBag = "4001004";
    public const string HaoHuaBag = "4001005";
    public const string Star_5000 = "4002001";
    public const string Star_20000 = "4002002";
    public const string Diamond_50 = "4002003";
    public const string Diamond_200 = "4002004";
    public const string UnlockLYY = "2000401";
    public const string UnlockXHH = "2000701";
    public const string Reborn = "REBORN";
    public const string OneKeyLvlUp = "ONEKEYUP";
}

/// <summary>
/// Checked every frame. Pressing A requests recharge data and pressing B requests the rule list.
/// </summary>
public class RulesRequestKeys:MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            LoginProxy.GetInstance().RequestAndroidRecharge();
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            LoginProxy.GetInstance().RequestAndroidRules();
        }
    }
}

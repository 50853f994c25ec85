/*
 * Extension methods that interpret a DKLuckDraw by its DrawName and DrawString. For 'one' and
 * 'clips' draws, the first id in DrawString is checked against fixed switch tables: it is treated
 * as a clothes id, or otherwise as a pet id, then mapped to the ids that ClothesController or
 * PetController use. Other draws are parsed into key/value pairs and stored through BuyManager.
 * The same DrawString is also looked up in the UseItem list to build a DKLuckDrawResult for
 * display. Draws can also be sorted into reward buckets by their one-letter type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using lanrivio;
using DKPro;

public static class ExpandDKLuckDraw
{

    private static Dictionary<string, int> gm;
    private static Dictionary<string, int> gn;
    private static Dictionary<string, int> gp;
    private static Dictionary<string, int> gq;
    private static Dictionary<string, int> gr;
    private static Dictionary<string, int> gs;
    private static Dictionary<string, int> gt;
    private static Dictionary<string, int> gu;
    private static Dictionary<string, int> gv;


    /**
     * 返回当前玩家是否缺少 该奖品
     * 
     */
    public static bool IsPlayerDieForMe(this DKLuckDraw luckDraw) {

        string gString;
        // Returns true when the reward is still useful. Money draws, item draws and any unknown
        // DrawName always count as needed; clothes and pet draws count only while the mapped model
        // exists and is still locked.
        switch (luckDraw.DrawName)
        {
            case "clips":
            case "one":
                gString = luckDraw.DrawString;
                ModelStub childStub = new ModelStub(gString);
                if (childStub.IsValid) {
                    string tid;
                    string count;
                    childStub.GetFirstKVP(out tid,out count);
                    // Ids outside the clothes table, including unknown ones, are treated as pet
                    // ids; getPetId then maps unknown ids to 0.
                    if (IsClothIDorPetId(tid))
                    {
                       string clothesid = tid;                       
                        return IsClothesNeeded(clothesid);
                    }
                    else {
                       
                       string petid = tid;                        
                        return IsPetNeeded(petid);
                        
                    }

                }
                // Reached when DrawString is not a valid stub, so an unreadable clothes or pet
                // draw counts as not needed.
                return false;
                

            case "money":
            case "items":
                return true;
        }
        return true;
    }

    /// <summary>
    /// Only these five ids count as clothes ids; the list must stay in step with getClothesId,
    /// which maps exactly the same five.
    /// </summary>
    static bool IsClothIDorPetId(string idString)
    {
        switch (idString)
        {
            case "3000103":
            case "3000101":
            case "3000102":
            case "3000301":
            case "3000302":

                return true;
        };
        return false;
    }


    /// <summary>
    /// True only when the clothes model is found and isUnlock is 0; a missing model counts as not
    /// needed.
    /// </summary>
    static bool IsClothesNeeded(string idString) {

        DKClothes model = null;
        
        int clothesid =  getClothesId(idString);
        
        model = Facade.getInstance().GetModule<ClothesController>().getModelById(clothesid);
        
        if(model != null)
        {
            if (model.isUnlock == 0)
            {
                return true;
            }
        }
        return false;
    }

    static int getClothesId(string idString) {
        switch (idString) {
            case "3000101": return 2000301;
            case "3000102": return 2000801;
            case "3000103": return 2000201;
            case "3000301": return 2000103;
            case "3000302": return 2000102;
        }
        return 0;
    }

    /// <summary>
    /// Same rule as IsClothesNeeded: a missing model returns false, and isUnlock 0 returns true.
    /// </summary>
    static bool IsPetNeeded(string petId) {

        DKPet model = null;
        int petidint = getPetId(petId);
        model = Facade.getInstance().GetModule<PetController>().getModelById(petidint);
        if (model == null)
        {
            return false;
        }
        if (model.isUnlock == 0) {
            return true;
        }
        
        return false;

    

    }

    /// <summary>
    /// Two source ids can share one pet id, e.g. "3000203" and "3000303" both yield 7000004, so
    /// either reward unlocks the same pet; unknown ids give 0.
    /// </summary>
    static int getPetId(string petId) {
        switch (petId)
        {
            case "3000201": return 7000002;
            case "3000202": return 7000003;
            case "3000203": return 7000004;
            case "3000303": return 7000004;
            case "3000204": return 7000005;
            case "3000304": return 7000005;
        }
        return 0;
    }

    /***
     * 当已拥有时替换
     * 
     **/

    public static DKLuckDraw ReplaceWithEqualMoney(this DKLuckDraw oneDraw) {

        // Keeps id, weight and type so the replacement is sorted and weighted like the original;
        // only the name and DrawString change, to a fixed money payout.
        return new DKLuckDraw { id = oneDraw.id, weight = oneDraw.weight,DrawName="money",DrawString= "3000002,20",type=oneDraw.type };
    }


    /// <summary>
    /// For 'one' draws the reward is unlocked directly on the controller. Every other DrawName,
    /// clips included, is parsed into integer key/value pairs, fires task progress for the listed
    /// item keys and is saved as an OpenBox prize. The 'one' path does not go through BuyManager.
    /// </summary>
    public static void PayOffDrawString(this DKLuckDraw luckDraw) {
        if (luckDraw.DrawName.Equals("one"))
        {
            string gString = luckDraw.DrawString;
            ModelStub childStub = new ModelStub(gString);
            if (childStub.IsValid)
            {
                string tid;
                string count = "1";
                childStub.GetFirstKVP(out tid, out count);
                // Same clothes/pet split as IsPlayerDieForMe, so the two methods must agree on
                // which ids are clothes.
                if (IsClothIDorPetId(tid))
                {
                    int clothesid = getClothesId(tid);
                    Facade.getInstance().GetModule<ClothesController>().UnlockClothesById(clothesid);
                }
                else
                {
                    int petid = getPetId(tid);

                    Facade.getInstance().GetModule<PetController>().UnlockPetById(petid);

                }
                

            }

        }
        else
        {
            string gString = luckDraw.DrawString;
            ModelStub childStub = new ModelStub(gString);

            HDebug.Log(luckDraw.id);
            List<DKKeyValue<int, int>> all;
            ModelStubFactory.GenerateDKValue(childStub, out all);
            //通过使命达成的事件
            for (int i = 0; i < all.Count; i++)
            {
                // Each listed item key adds one step to task category 13 with its own sub-id from
                // 1 to 5; other keys are only saved.
                switch (all[i].key) {
                    //加速
                    case 3000003:
                        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(13, 1, 1);
                        break;
                    //小心心
                    case 3000004:
                        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(13, 2, 1);
                        break;
                    //加倍
                    case 3000005:
                        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(13, 3, 1);
                        break;
                    //加星
                    case 3000006:
                        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(13, 4, 1);
                        break;
                    //召唤
                    case 3000007:
                        Facade.getInstance().GetModule<TaskController>().AddTaskEvent(13, 5, 1);
                        break;
                }



            }
            // Saves the whole list after the task events, including keys that fired no event.
            BuyManager.SavePrize(all, PrizeSource.OpenBox);
        }
        



    }

    /// <summary>
    /// Leaves result untouched when DrawString is invalid or the id is not in the UseItem list, so
    /// the caller sees whatever it passed in. The count text is parsed with int.Parse, which throws
    /// on non-numeric text.
    /// </summary>
    public static void GetResult(this DKLuckDraw luckDraw,ref DKLuckDrawResult result) {
        ModelStub childStub = new ModelStub(luckDraw.DrawString);
        if (childStub.IsValid)
        {
            UseItemModel usemodel = Facade.getInstance().GetModuleModel<UseItemController, UseItemModel>();
            List<DKUseItem> list = usemodel.GetList<DKUseItem>();
            string childid;
            string count;
            childStub.GetFirstKVP(out childid, out count);
            string fDesc = getfDesc(childid);
            DKUseItem target = null;
            if (MyXMLUtil.GetModelByID(int.Parse(childid), list, ref target))
            {

                if (luckDraw.DrawName.Equals("one"))
                {
                   // A single unlock always shows count 1 and passes a null icon, so ShowPrizeIcon
                   // returns the prefab path set on the next line.
                   result = new DKLuckDrawResult(target.name, 1, null, DKLuckDrawResult.ResultTypeEnum.ResultType_One);
                    result.prefabString = getPrefabString(childid);
                }
                else if (luckDraw.DrawName.Equals("clips"))
                {
                    //展示当前获得多少碎片，需要多少碎片解锁
                    int needClips = getTotalClips(childid);
                    string unlockTarget = getUnLockTarget(childid);

                    // The shortfall is total clips minus the stored local count, e.g. id "3000102"
                    // needs 150, so holding 40 shows 110 more.
                    result = new DKLuckDrawResult(target.name, int.Parse(count), target.icon, fDesc, target.localCount, needClips - target.localCount , unlockTarget, DKLuckDrawResult.ResultTypeEnum.ResultType_Clips);

                }
                else if (luckDraw.DrawName.Equals("items"))
                {
                    //获得当前道具数目
                    result = new DKLuckDrawResult(target.name, int.Parse(count), target.icon, fDesc, target.localCount, DKLuckDrawResult.ResultTypeEnum.ResultType_Item);

                }
                else if (luckDraw.DrawName.Equals("money"))
                {
                    // Money results carry no description or inventory, matching the short
                    // constructor.
                    result = new DKLuckDrawResult(target.name, int.Parse(count), target.icon, DKLuckDrawResult.ResultTypeEnum.ResultType_Money);
                }
            }
        }
    }

    /// <summary>
    /// Only the four listed ids have a prefab path; all others get an empty string.
    /// </summary>
    static string getPrefabString(string itemid)
    {

        switch (itemid)
        {
            case "3000301": return "Hero/XYY_TZ";
            case "3000302": return "Hero/XYY_CJ";
            case "3000303": return "Pet/Pet_dada";
            case "3000304": return "Pet/Pet_nuannuan";
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns null for ids without a description; ShowPrizeFDesc shows the text only for item
    /// results.
    /// </summary>
    static string getfDesc(string itemid)
    {

        switch (itemid)
        {
            case "3000003": return "小伙伴持续时间增加10秒";
            case "3000004": return "使生命值+1";
            case "3000005": return "使用后在游戏结算时获得分数x2";
            case "3000006": return "使用后在游戏结算时获得星星数量x2";
            case "3000007": return "召唤小伙伴";

            case "3000101": return "可以解锁沸羊羊";
            case "3000102": return "可以解锁小香香";
            case "3000103": return "可以解锁村长";
            case "3000201": return "可以解锁宠物美美";
            case "3000202": return "可以解锁宠物蛋蛋";
            case "3000203": return "可以解锁宠物打打";
            case "3000204": return "可以解锁宠物暖暖";
        }
        return null;
    }

    /// <summary>
    /// Display name of what a clip id unlocks, or an empty string for unknown ids.
    /// </summary>
    static string getUnLockTarget(string clipid)
    {

        switch (clipid)
        {
            case "3000101": return "沸羊羊";
            case "3000102": return "小香香";
            case "3000103": return "村长";
            case "3000201": return "宠物美美";
            case "3000202": return "宠物蛋蛋";
            case "3000203": return "宠物打打";
            case "3000204": return "宠物暖暖";

        }
        return string.Empty;
    }

    /// <summary>
    /// Number of clips needed to unlock each target; unknown ids give 0.
    /// </summary>
    static int getTotalClips(string id) {
        switch (id) {
            case "3000101":
                return 10;
            case "3000102":
                return 150;
            case "3000103":
                return 200;
            case "3000201":
                return 20;
            case "3000202":
                return 50;
            case "3000203":
                return 50;
            case "3000204":
                return 150;
        }
        return 0;
    }

    private static bool isUseitemServeATarget(DKUseItem useItem)
    {
        return false;
    }

    /**
     * 把该奖励类型放置到对应的位置
     * */
    public static void PutMeInRightList(this DKLuckDraw luckDraw,ref List<DKLuckDraw> itemSet,ref List<DKLuckDraw> summonSet,ref List<DKLuckDraw> moneySet
        , ref List<DKLuckDraw> petclipSet,ref List<DKLuckDraw> heroClipSet,ref List<DKLuckDraw> bigAwardSet)
    {
        switch (luckDraw.type)
        {
                 case "I": 
                    //道具
                    itemSet.Add(luckDraw);
                    break;
                 case "P":
                    //宠物碎片
                    petclipSet.Add(luckDraw);
                    break;
                case "S":
                    //召唤
                    summonSet.Add(luckDraw);
                    break;
                case "H":
                    //英雄
                    heroClipSet.Add(luckDraw);
                    break;
                case "M":
                    //钱币
                    moneySet.Add(luckDraw);
                    break;
            case "B":
                bigAwardSet.Add(luckDraw);
                break;
        }
    }

}

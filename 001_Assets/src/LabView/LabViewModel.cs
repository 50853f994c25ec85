/*
 * Holds the lab draw table and builds lucky-draw boxes from it. LoadYourXML parses XML rows into
 * listforSerialize, and SetData2ProtoBufData writes them to a binary file. At runtime
 * InitModelData reads the binary data back into contentList. FilterUselessDKLuckDrawSet narrows
 * contentList to the id range of one box type and keeps, drops or swaps entries depending on
 * player state; the Produce methods hand that set to a box. The static CaculateFinalDrawSet and
 * OpenBox then pick a category list by rate and an entry within it by weight.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using ProtoBuf;
using DKPro;
using lanrivio;

public class LabViewModel : BaseModel, XmlSetRemote, LabViewModelRemote {

    /// <summary>
    /// Rows parsed by LoadYourXML that are waiting for SetData2ProtoBufData; that call sets this to
    /// null when there is nothing to write.
    /// </summary>
    private List<DKObject> listforSerialize;
    /// <summary>
    /// The full draw table read by every box-range lookup and by the whole-table draws; filled by
    /// ProtoBufData2SetData and replaceable through RuntimeDatas.
    /// </summary>
    private List<DKLuckDraw> contentList;
    private string defaultXMLPaht = "Config/LabDraw_Config";
    private string defaultXMLTag = "LabViewModel";
    /// <summary>
    /// Name the serialized rows are written under; the read in ProtoBufData2SetData uses
    /// bytesfileNameWithoutSuffix instead.
    /// </summary>
    private string bytesfileName = "LabDraw.bytes";
    private string bytesfileNameWithoutSuffix = "Data/LabDraw";

    /// <summary>
    /// A call with no arguments binds to the parameterless constructor below, so this overload runs
    /// only when a string is passed, and it reaches the base class through the base's parameterless
    /// constructor.
    /// </summary>
    public LabViewModel(string s = "仅在读取xml时使用")
    {
    }
    /// <summary>
    /// Passes its own type to the base constructor.
    /// </summary>
    public LabViewModel() : base(typeof(LabViewModel)) {  }

    /// <summary>
    /// Picks the box for the type, fills it with the filtered set for that same type and returns
    /// it. For the random boxes in this folder EmptyBox is one lazily created shared instance, so
    /// each call replaces the items of any box of that kind handed out earlier. An unlisted type
    /// falls back to the star box, and NONE gives that star box a null set because the filter
    /// returns null for NONE.
    /// </summary>
    LabBoxRemote LabViewModelRemote.ProduceBox(BoxTypeEnum boxtype)
    {
        LabBoxRemote remote = null;
        switch (boxtype)
        {
            case BoxTypeEnum.StarBox:
                remote = StarBox.EmptyBox;
                break;
            case BoxTypeEnum.DiamondBox:
                remote = DiamondBox.EmptyBox;
                break;
            case BoxTypeEnum.DistanceBox:
                remote = DistanceBox.Emptybox;
                break;
            case BoxTypeEnum.RandomFreshBox:
                remote = RandomFreshBox.EmptyBox;
                break;
            case BoxTypeEnum.RandomJuniorBox:
                remote = RandomJuniorBox.EmptyBox;
                break;
            case BoxTypeEnum.RandomSeniorBox:
                remote = RandomSeniorBox.EmptyBox;
                break;
            case BoxTypeEnum.TasksBox:
                remote = TasksBox.EmptyBox;
                break;
            case BoxTypeEnum.LevelUpBox:
                remote = LevelupBox.EmptyBox;
                break;
            default:
                remote = StarBox.EmptyBox;
                break;
        }
        remote.PutInDKLuckDraw(FilterUselessDKLuckDrawSet(boxtype));
        return remote;
    }

    /// <summary>
    /// Same as ProduceBox for the star type; the per-type methods below differ only in box class
    /// and type.
    /// </summary>
    LabBoxRemote LabViewModelRemote.ProduceStarBox()
    {
        LabBoxRemote starbox = StarBox.EmptyBox;
        List<DKLuckDraw> starSet = FilterUselessDKLuckDrawSet(BoxTypeEnum.StarBox);
        starbox.PutInDKLuckDraw(starSet);
        return starbox;
    }

    LabBoxRemote LabViewModelRemote.ProduceDiamondBox()
    {
        LabBoxRemote diamondbox = DiamondBox.EmptyBox;
        diamondbox.PutInDKLuckDraw(FilterUselessDKLuckDrawSet(BoxTypeEnum.DiamondBox));
        return diamondbox;
    }

    LabBoxRemote LabViewModelRemote.ProduceDistanceBox()
    {
        LabBoxRemote distanceBox = DistanceBox.Emptybox;
        distanceBox.PutInDKLuckDraw(FilterUselessDKLuckDrawSet(BoxTypeEnum.DistanceBox));
        return distanceBox;
    }

    LabBoxRemote LabViewModelRemote.ProduceRandomFresh()
    {
        LabBoxRemote freshbox = RandomFreshBox.EmptyBox;
        freshbox.PutInDKLuckDraw(FilterUselessDKLuckDrawSet(BoxTypeEnum.RandomFreshBox));
        return freshbox;
    }

    LabBoxRemote LabViewModelRemote.ProduceRandomJunior()
    {
        LabBoxRemote juniorbox = RandomJuniorBox.EmptyBox;
        juniorbox.PutInDKLuckDraw(FilterUselessDKLuckDrawSet(BoxTypeEnum.RandomJuniorBox));
        return juniorbox;
    }

    LabBoxRemote LabViewModelRemote.ProduceRandomSenior()
    {
        LabBoxRemote seniorbox = RandomSeniorBox.EmptyBox;
        seniorbox.PutInDKLuckDraw(FilterUselessDKLuckDrawSet(BoxTypeEnum.RandomSeniorBox));
        return seniorbox;
    }

    /// <summary>
    /// The sign box is the tasks box, filled from the TasksBox id range.
    /// </summary>
    LabBoxRemote LabViewModelRemote.ProduceSignBox()
    {
        LabBoxRemote taskbox = TasksBox.EmptyBox;
        taskbox.PutInDKLuckDraw(FilterUselessDKLuckDrawSet(BoxTypeEnum.TasksBox));
        return taskbox;
    }

    /// <summary>
    /// Maps a box back to its type by exact runtime type, so a subclass of a listed box, or any
    /// other implementation, gives NONE.
    /// </summary>
    BoxTypeEnum LabViewModelRemote.GetBoxType(LabBoxRemote boxremote)
    {
        if (boxremote.GetType() == typeof(StarBox))
        {
            return BoxTypeEnum.StarBox;
        }
        if (boxremote.GetType() == typeof(DiamondBox))
        {
            return BoxTypeEnum.DiamondBox;
        }
        if (boxremote.GetType() == typeof(DistanceBox))
        {
            return BoxTypeEnum.DistanceBox;
        }
        if (boxremote.GetType() == typeof(RandomFreshBox))
        {
            return BoxTypeEnum.RandomFreshBox;
        }
        if (boxremote.GetType() == typeof(RandomJuniorBox))
        {
            return BoxTypeEnum.RandomJuniorBox;
        }
        if (boxremote.GetType() == typeof(RandomSeniorBox))
        {
            return BoxTypeEnum.RandomSeniorBox;
        }
        if (boxremote.GetType() == typeof(TasksBox))
        {
            return BoxTypeEnum.TasksBox;
        }
        if (boxremote.GetType() == typeof(LevelupBox))
        {
            return BoxTypeEnum.LevelUpBox;
        }
        return BoxTypeEnum.NONE;
    }

    /// <summary>
    /// Exposes contentList itself, so a value set here is what every later draw and filter reads.
    /// </summary>
    public List<DKLuckDraw> RuntimeDatas
    {
        get { return contentList; }
        set { contentList = value; }
    }
    /// <summary>
    /// Fills listforSerialize from XML. MyXMLUtil checks the given path and tag against the
    /// defaults, the resulting realPath and realTag drive the load, and each row comes back as a
    /// string array for the node names DKLuckDraw supplies.
    /// </summary>
    public void LoadYourXML(string path, string tag)
    {

        string realPath, realTag;
        MyXMLUtil.IsValidPathAndTags(defaultXMLPaht, defaultXMLTag, path, tag, out realPath, out realTag);
        ArrayList arraylist = new ArrayList();
        MyXMLUtil.LoadXML(realPath, realTag, DKLuckDraw.GetXMLNodeNames(), ref arraylist);
        listforSerialize = GenerateModelList(arraylist);
    }

    /// <summary>
    /// Builds one DKLuckDraw per string-array row, in row order; an empty ArrayList gives an empty
    /// list.
    /// </summary>
    List<DKObject> GenerateModelList(ArrayList valueList)
    {
        List<DKObject> list = new List<DKObject>();
        foreach (string[] values in valueList)
        {
            DKLuckDraw dkmodel = new DKLuckDraw(values);
            list.Add(dkmodel);
        }
        return list;
    }

    /// <summary>
    /// Must follow LoadYourXML: with no rows it only clears the field and writes no file; otherwise
    /// the rows, wrapped in a DKList, go to bytesfileName.
    /// </summary>
    public void SetData2ProtoBufData()
    {
        if (listforSerialize == null || listforSerialize.Count == 0)
        {
            listforSerialize = null;
            return;
        }
        SerializeUtil.FileCreate(new DKList() { dkObjectList = listforSerialize }, bytesfileName);
    }

    /// <summary>
    /// The order matters: base setup first, then the binary table is loaded into contentList, then
    /// the session step.
    /// </summary>
    public override void InitModelData()
    {
        base.InitModelData();
        ProtoBufData2SetData();
        Sessiondata2FinalData();
    }

    public void ProtoBufData2SetData()
    {
        // When the binary resource holds rows they are stored through SetList; otherwise the base
        // model's list is left as it was.
        List<DKLuckDraw> iList = SerializeUtil.HDeSerializeList<DKLuckDraw>(bytesfileNameWithoutSuffix);
        if (iList.Count > 0)
        {
            SetList<DKLuckDraw>(iList);
        }
        // contentList is always re-read from GetList, so an empty file still leaves it pointing at
        // whatever list the base model holds.
        contentList = DiyContentList();


        // Also loads the upgrade skill set through its own two-step load; the instance is not kept
        // here.
        UpgradeGameSkillSet data = new UpgradeGameSkillSet();
        data.ProtoBufData2SetData();
        data.Sessiondata2FinalData();
    }

    List<DKLuckDraw> DiyContentList()
    {
        List<DKLuckDraw> datas = GetList<DKLuckDraw>();
        return datas;
    }

    public void Sessiondata2FinalData()
    {

    }

    /// <summary>
    /// Weighted pick by rejection. Each pass takes a uniform index and a uniform r from 0 to total
    /// weight minus one, and keeps the entry if its weight is at least r. Example: weights 10 and
    /// 30 sum to 40, so r runs 0 to 39; the 30 entry passes for 31 of the 40 values and the 10
    /// entry for 11. The list must not be empty; the box DoOpenBox methods reach here only with a
    /// non-empty category list.
    /// </summary>
    public static DKLuckDraw OpenBox(List<DKLuckDraw> drawItems)
    {
        List<DKLuckDraw> xitems = drawItems;
        int index, r;
        do
        {
            index = UnityEngine.Random.Range(0, drawItems.Count);
            r = UnityEngine.Random.Range(0, GetDrawItemsWeight(xitems));
        } while (drawItems[index].weight < r);

        return drawItems[index];
    }

    /// <summary>
    /// Sorts the items into six category lists through ExpandDKLuckDraw.PutMeInRightList, then lets
    /// helpcaculate choose one list by rate. The result is one of these new lists, not drawItems.
    /// </summary>
    public static List<DKLuckDraw> CaculateFinalDrawSet(List<DKLuckDraw> drawItems, DrawItemsRate rate)
    {
        List<DKLuckDraw> ListForSummon = new List<DKLuckDraw>();
        List<DKLuckDraw> ListForHeroClip = new List<DKLuckDraw>();
        List<DKLuckDraw> ListForPetClip = new List<DKLuckDraw>();
        List<DKLuckDraw> ListForMoney = new List<DKLuckDraw>();
        List<DKLuckDraw> ListForItem = new List<DKLuckDraw>();
        List<DKLuckDraw> ListForBigAward = new List<DKLuckDraw>();

        for (int i = drawItems.Count - 1; i >= 0; --i)
        {
            ExpandDKLuckDraw.PutMeInRightList(drawItems[i], ref ListForItem
                                                         , ref ListForSummon
                                                         , ref ListForMoney
                                                         , ref ListForPetClip
                                                         , ref ListForHeroClip
                                                         , ref ListForBigAward);
        }

        // setset and rateset must stay in the same order, because helpcaculate pairs them by
        // index.
        List<DKLuckDraw>[] setset = new List<DKLuckDraw>[] {  ListForBigAward,
                                                              ListForSummon,
                                                              ListForHeroClip,
                                                              ListForPetClip,
                                                              ListForMoney,
                                                              ListForItem};
        int[] rateset = {
                                    rate.bigawardRate
                                ,   rate.summonRate
                                ,   rate.heroClipRate
                                ,   rate.petClipRate
                                ,   rate.moneyRate
                                ,   rate.itemRate
                            };

        return helpcaculate(setset, rateset);
    }
    /// <summary>
    /// Picks a list index by comparing a roll r from 0 to 9999 with running sums of the rates.
    /// Example with rates 0, 300, 1200, 1500, 3000, 4000 and r = 450: the sums run 0, 300, 1500, so
    /// index 2 is taken. If r is not below the full sum, index keeps its value from the previous
    /// pass, which is 0 on the first. Rolls repeat until the chosen list is non-null and non-empty.
    /// </summary>
    private static List<DKLuckDraw> helpcaculate(List<DKLuckDraw>[] listSet, int[] rateSet)
    {
        int index = 0;
        do
        {
            int r = UnityEngine.Random.Range(0, 10000);
            for (int i = 0; i < rateSet.Length; ++i)
            {
                int internalRate = 0;
                // Recomputes the sum of rates 0 through i at every step.
                for (int j = 0; j <= i; ++j)
                {
                    internalRate += rateSet[j];
                }

                if (r < internalRate)
                {
                    index = i;
                    break;
                }
            }
        } while (listSet[index] == null || listSet[index].Count == 0);

        return listSet[index];
    }

    /// <summary>
    /// Category rates in parts of 10000, matching the roll range in helpcaculate; a zero rate adds
    /// no values to its band.
    /// </summary>
    public struct DrawItemsRate
    {
        public int bigawardRate;
        public int summonRate, heroClipRate, petClipRate, moneyRate, itemRate;
    }

    #region 计算开箱需要的公用方法
    /// <summary>
    /// Sum of the weights: -1 for a null list, 0 for an empty one.
    /// </summary>
    private static int GetDrawItemsWeight(List<DKLuckDraw> drawItems)
    {
        int result = -1;

        if (drawItems != null)
        {
            result = 0;
            for (int i = 0; i < drawItems.Count; ++i)
            {
                result += drawItems[i].weight;
            }
        }

        return result;
    }

    /// <summary>
    /// The same sum over contentList, -1 when it is null.
    /// </summary>
    public int GetAllWeight()
    {
        int result = -1;

        if (contentList != null)
        {
            result = 0;
            for (int i = 0; i < contentList.Count; ++i)
            {
                result += contentList[i].weight;
            }
        }
        return result;
    }
    #endregion

    /// <summary>
    /// Draws from the whole contentList rather than a box range, using the rejection rule of
    /// OpenBox with GetAllWeight as the total.
    /// </summary>
    public DKLuckDraw GetStarRandomLuckDraw()
    {
        int index, r;
        do
        {
            index = UnityEngine.Random.Range(0, contentList.Count);
            r = UnityEngine.Random.Range(0, GetAllWeight());
        } while (contentList[index].weight < r);

        ((LabViewModelRemote)this).ProduceStarBox();
        return contentList[index];
    }

    /// <summary>
    /// The same whole-table draw as the star version.
    /// </summary>
    public DKLuckDraw GetDiamondRandomLuckDraw()
    {
        int index, r;
        do
        {
            index = UnityEngine.Random.Range(0, contentList.Count);
            r = UnityEngine.Random.Range(0, GetAllWeight());
        } while (contentList[index].weight < r);

        return contentList[index];
    }

    /// <summary>
    /// Collects contentList entries from the position GetModelByID finds for the type's enum value
    /// up to the type's end id. Types without a case here get an end id equal to the start. NONE
    /// gives null and a failed lookup gives an empty list. Unlike FilterUselessDKLuckDrawSet,
    /// nothing is dropped or replaced.
    /// </summary>
    public List<DKLuckDraw> GetLuckDrawSetByBoxType(BoxTypeEnum boxType)
    {
        if (boxType == BoxTypeEnum.NONE)
        {
            return null;
        }
        int startindex = (int)boxType;
        int endindex = (int)boxType;

        switch (boxType)
        {
            case BoxTypeEnum.StarBox:
                {
                    endindex = 11002001;
                    break;
                }
            case BoxTypeEnum.DiamondBox:
                {
                    endindex = 11003019;
                    break;
                }
            case BoxTypeEnum.DistanceBox:
                {
                    endindex = 11004001;
                    break;
                }
            case BoxTypeEnum.RandomJuniorBox:
                {
                    endindex = 11006001;
                    break;
                }
            case BoxTypeEnum.RandomSeniorBox:
                {
                    endindex = 11007019;
                    break;
                }
        }
        int index;
        DKLuckDraw startdraw = null;
        List<DKLuckDraw> set = new List<DKLuckDraw>();
        if (MyXMLUtil.GetModelByID<DKLuckDraw>(startindex, contentList, ref startdraw, out index))
        {
            // Stops at the first id above endindex, so only a run sorted by id is collected in
            // full.
            for (int i = index; i < contentList.Count && contentList[i].id <= endindex; ++i)
            {
                set.Add(contentList[i]);
            }
            return set;
        }
        else
        {
            return set;
        }
    }
    /// <summary>
    /// Points the caller's variable at a new list. Entries named "one" are kept when
    /// IsPlayerDieForMe holds and are otherwise swapped for ReplaceWithEqualMoney's result. Any
    /// other entry is kept only when IsPlayerDieForMe holds. A null list is left null, and nothing
    /// is removed from the original list object.
    /// </summary>
    public void FilterUselessDKLuckDrawSet(ref List<DKLuckDraw> drawSet)
    {
        if (drawSet == null)
        {
            return;
        }
        List<DKLuckDraw> randomSet = new List<DKLuckDraw>();
        List<DKLuckDraw> usefulSet = new List<DKLuckDraw>();
        // The backward walk puts kept non-"one" entries in reverse order. The second loop reads
        // randomSet from its end, which returns the "one" entries to their original order, and
        // they come after the others.
        for (int index = drawSet.Count - 1; index >= 0; --index)
        {
            DKLuckDraw drawItem = drawSet[index];
            if (drawItem.DrawName.Equals("one"))
            {
                randomSet.Add(drawItem);
            }
            else if (drawItem.IsPlayerDieForMe())
            {
                usefulSet.Add(drawItem);
            }
        }
        for (int index = randomSet.Count - 1; index >= 0; --index)
        {
            if (!randomSet[index].IsPlayerDieForMe())
            {
                usefulSet.Add(randomSet[index].ReplaceWithEqualMoney());
            }
            else
            {
                usefulSet.Add(randomSet[index]);
            }
        }
        drawSet = usefulSet;

    }

    /// <summary>
    /// Applies the same filtering as the ref overload to the id range of one box type, as
    /// GetLuckDrawSetByBoxType does, but with extra cases for the fresh, tasks and level-up boxes.
    /// NONE returns null; a failed start lookup returns an empty list.
    /// </summary>
    public List<DKLuckDraw> FilterUselessDKLuckDrawSet(BoxTypeEnum boxType)
    {
        if (boxType == BoxTypeEnum.NONE)
        {
            return null;
        }
        int startindex = (int)boxType;
        int endindex = (int)boxType;

        switch (boxType)
        {
            case BoxTypeEnum.StarBox:
                {
                    endindex = 11002001;
                    break;
                }
            case BoxTypeEnum.DiamondBox:
                {
                    endindex = 11003019;
                    break;
                }
            case BoxTypeEnum.DistanceBox:
                {
                    endindex = 11004001;
                    break;
                }
            case BoxTypeEnum.RandomFreshBox:
                {
                    endindex = 11005001;
                    break;
                }
            case BoxTypeEnum.RandomJuniorBox:
                {
                    endindex = 11006001;
                    break;
                }
            case BoxTypeEnum.RandomSeniorBox:
                {
                    endindex = 11007019;
                    break;
                }
            case BoxTypeEnum.TasksBox:
                {
                    endindex = 11008001;
                    break;
                }
            case BoxTypeEnum.LevelUpBox:
                // The level-up box reads one entry chosen by the player's level: at level 3 the id
                // is the enum value plus 2, and start and end are equal.
                int plusIndex = DKSocialPlayer.PlayerSelf.Level - 1;
                startindex = (int)boxType + plusIndex;
                endindex = startindex;
                break;
        }
        int index;
        DKLuckDraw startdraw = null;
        List<DKLuckDraw> usefulset = new List<DKLuckDraw>();
        if (MyXMLUtil.GetModelByID<DKLuckDraw>(startindex, contentList, ref startdraw, out index))
        {
            List<DKLuckDraw> randomSet = new List<DKLuckDraw>();
            // The walk here runs forward, so kept non-"one" entries stay in id order, and the
            // "one" entries are appended after them in reverse id order.
            for (int i = index; i < contentList.Count && contentList[i].id <= endindex; ++i)
            {
                DKLuckDraw drawItem = contentList[i];
                if (drawItem.DrawName.Equals("one"))
                {
                    randomSet.Add(drawItem);
                }
                else if (drawItem.IsPlayerDieForMe())
                {
                    usefulset.Add(drawItem);
                }
            }
            for (int index2 = randomSet.Count - 1; index2 >= 0; --index2)
            {
                if (!randomSet[index2].IsPlayerDieForMe())
                {
                    usefulset.Add(randomSet[index2].ReplaceWithEqualMoney());
                }
                else
                {
                    usefulset.Add(randomSet[index2]);
                }
            }
            return usefulset;
        }
        else
        {
            return usefulset;
        }

    }
}

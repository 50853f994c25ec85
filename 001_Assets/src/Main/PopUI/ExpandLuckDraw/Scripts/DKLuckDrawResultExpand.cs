/*
 * Holds one lottery draw result as display strings and pushes them into UI Text fields.
 * ExpandDKLuckDraw.GetResult picks a constructor by result type. The Show methods then read the
 * stored type to decide which panels to reveal. Inventory and shortfall counts are stored already
 * converted to strings.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class DKLuckDrawResult
{
    public enum ResultTypeEnum
    {
        ResultType_None=0,
        ResultType_Money=1,
        ResultType_Item=2,
        ResultType_Clips=3,
        ResultType_One=4,

    }

    private string awardDesc;
    private int awardCount;
    /// <summary>
    /// Null for single-unlock results, which makes ShowPrizeIcon fall back to prefabString instead.
    /// </summary>
    private string iconNmae;
    /// <summary>
    /// Filled in after construction by GetResult for 'one' results only.
    /// </summary>
    public string prefabString;
    private string unlockTarget;
    private string functionDesc;
    private string nowInventory;
    private string needmore;
    private ResultTypeEnum type;
    private DKLuckDrawResult() { }
    public DKLuckDrawResult(string desc,int count,string icon,ResultTypeEnum t)
    {
        awardDesc = desc;
        awardCount = count;
        iconNmae = icon;
        type = t;
    }

    /// <summary>
    /// Used for item results: it adds the function description and the current stock, e.g.
    /// inventory 3 is kept as the string "3".
    /// </summary>
    public DKLuckDrawResult(string desc, int count, string icon,string fDesc,int inventory, ResultTypeEnum t)
    {
        type = t;
        awardDesc = desc;
        awardCount = count;
        iconNmae = icon;
        functionDesc = fDesc;
        nowInventory = inventory+string.Empty;
    }

    /// <summary>
    /// Used for clip results: more is the number of clips still missing, and unlockTarget is the
    /// name of what they unlock.
    /// </summary>
    public DKLuckDrawResult(string desc, int count, string icon, string fDesc, int inventory,int more,string unlockTarget, ResultTypeEnum t)
    {
        type = t;
        awardDesc = desc;
        awardCount = count;
        iconNmae = icon;
        functionDesc = fDesc;
        nowInventory = inventory + string.Empty;
        this.unlockTarget = unlockTarget;
        needmore = more + string.Empty;
    }


    private string getid(int id) {
        return string.Empty;

    }

    public void ShowAllDesc(Text text)
    {
        // A counting suffix goes after the number, so desc "X" with count 5 renders as "X5"
        // followed by the suffix.
        string custom = "个";
        StringBuilder sb = new StringBuilder();
        text.text = sb.Append(awardDesc).Append(awardCount).Append(custom).ToString();
    }

    public void ShowPrizeCount(Text text) {
        text.text = awardCount+string.Empty;
    }

    public void ShowPrizeDesc(Text text) {
        text.text = awardDesc;

    }

    public string ShowPrizeIcon() {
        if (iconNmae != null)
        {
            return iconNmae;
        }
        else {
            return prefabString;
        }
    }
    public void ShowPrizeInvnetory(Text nowInv, Text moreCount,Text unlockTarget) {
        // The inventory row is hidden first through the parent of nowInv and only re-shown for
        // clip results, so every other type leaves it hidden.
        nowInv.transform.parent.gameObject.SetActive(false);
        if (type == ResultTypeEnum.ResultType_Money)
        {
            return;
        };
        if(type == ResultTypeEnum.ResultType_Item)
        {
            return;
        };

        if (type == ResultTypeEnum.ResultType_Clips)
        {
            nowInv.transform.parent.gameObject.SetActive(true);
            nowInv.text = nowInventory;
            moreCount.text = needmore;
            unlockTarget.text = this.unlockTarget;
            return;
        }

        if (type == ResultTypeEnum.ResultType_One)
        {
            return;
        };

    }
    public void ShowPrizeFDesc(Text fdesc) {
        // Hidden by default; only item results fill in and reveal the function description.
        fdesc.gameObject.SetActive(false);
        if (type == ResultTypeEnum.ResultType_Item)
        {
            fdesc.text = functionDesc;
            fdesc.gameObject.SetActive(true);
        }
    }

}

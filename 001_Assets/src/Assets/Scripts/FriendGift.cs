/*
 * Maps gift config id strings to a slot index, a display text and a use-item id. Unknown ids give
 * 0 or an empty string.
 */
using UnityEngine;

public class FriendGift  {


    public const string giftConfigId1 = "3000003";
    public const string giftConfigId2 = "3000004";
    public const string giftConfigId3 = "3000005";
    public const string giftConfigId4 = "3000006";
    public const string giftConfigId5 = "3000007";
    public const string giftConfigId6 = "3000001";
    public const string giftConfigId7 = "3000002";


    /// <summary>
    /// Ids "3000001" and "3000002" give slot 0. Any other id is taken modulo 3000003: for example,
    /// "3000005" gives 2 and "3000003" gives 0. A non-numeric id makes int.Parse throw
    /// FormatException.
    /// </summary>
    public static int getGiftIndex(string giftid)
    {
        if (giftid.Equals(giftConfigId6) || giftid.Equals(giftConfigId7))
        {
            return 0;
        }
        int n_c = int.Parse(FriendGift.giftConfigId1);
        return int.Parse(giftid) % n_c;
    }

    public static string getGiftDesc(string configgiftid)
    {
        switch (configgiftid)
        {
            case giftConfigId1:

                return "双倍得分";

            case giftConfigId2:

                return "能量包子";

            case giftConfigId3:

                return "活力牛奶";

            case giftConfigId4:

                return "双倍星星道具";

            case giftConfigId5:

                return "召唤号角";

            case giftConfigId6:
                return "星星";

            case giftConfigId7:
                return "宝石";

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// The item id is not always the config id itself. giftConfigId1 ("3000003") maps to 3000005,
    /// and giftConfigId2 ("3000004") maps to 3000003.
    /// </summary>
    public static int configId2useItemId(string configgiftid)
    {
        switch (configgiftid)
        {
            case giftConfigId1:

                return 3000005;

            case giftConfigId2:

                return 3000003;

            case giftConfigId3:

                return 3000004;

            case giftConfigId4:

                return 3000006;

            case giftConfigId5:

                return 3000007;

            case giftConfigId6:

                return 3000001;

            case giftConfigId7:
                return 3000002;
            default:
                return 0;
        }
    }
}

using System.Collections.Generic;
using DKPro;

/// <summary>
/// Pays with the player's own items (stars, gems, fragments ...) and hands out prizes, in the save data
/// (GameSession / XmlSaveGameData.gameData). The source names what the purchase or prize is for.
/// </summary>
public static class BuyManager
{
    public delegate void FinishDelegate();

    /// <summary>0 when the player owns at least cost of costId, else how many are missing.</summary>
    public static int IsEnoughCost(int costId, int cost)
    {
        int owned = GameSession.GetItemCount(costId);
        return owned >= cost ? 0 : cost - owned;
    }

    public static void Buy(int costId, int cost, FinishDelegate success, FinishDelegate failure, PrizeSource source)
    {
        Buy(costId, cost, success, failure, source.ToString());
    }

    /// <summary>Takes cost of costId from the player and calls success; calls failure when the player has not enough.</summary>
    public static void Buy(int costId, int cost, FinishDelegate success, FinishDelegate failure, string source)
    {
        if (IsEnoughCost(costId, cost) == 0 && GameSession.ConsumeItemCount(new SaveItemCount(costId, cost)))
        {
            if (success != null)
            {
                success();
            }
        }
        else if (failure != null)
        {
            failure();
        }
    }

    public static void SavePrize(int id, int count, PrizeSource source)
    {
        SavePrize(id, count, source.ToString());
    }

    /// <summary>
    /// Gives count of id to the player (a negative count takes them away). Clothes and pets are unlocked.
    /// </summary>
    public static void SavePrize(int id, int count, string source)
    {
        if (count == 0)
        {
            return;
        }
        MyParameter.IdType idType = (MyParameter.IdType)(id / 1000000);
        if (idType == MyParameter.IdType.Clothes)
        {
            if (count > 0 && !GameSession.IsLockClothesById(id))
            {
                GameSession.SaveClothesLock(id);
            }
        }
        else if (idType == MyParameter.IdType.Pet)
        {
            if (count > 0 && !GameSession.IsLockPetById(id))
            {
                GameSession.SavePetLock(id);
            }
        }
        else if (count > 0)
        {
            GameSession.ProductItemCount(new SaveItemCount(id, count));
        }
        else
        {
            GameSession.ConsumeItemCount(new SaveItemCount(id, -count));
        }
    }

    public static void SavePrize(DKKeyValue<int, int> prize, PrizeSource source)
    {
        SavePrize(prize.key, prize.value, source);
    }

    public static void SavePrize(List<DKKeyValue<int, int>> prizes, PrizeSource source)
    {
        SavePrize(prizes, source.ToString());
    }

    public static void SavePrize(List<DKKeyValue<int, int>> prizes, string source)
    {
        if (prizes == null)
        {
            return;
        }
        for (int i = 0; i < prizes.Count; i++)
        {
            SavePrize(prizes[i].key, prizes[i].value, source);
        }
    }
}

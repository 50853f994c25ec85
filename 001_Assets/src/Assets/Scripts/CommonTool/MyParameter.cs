using UnityEngine;

/// <summary>
/// Game-wide parameters: the kinds of object ids and the player's ad setting.
/// </summary>
public class MyParameter
{
    /// <summary>
    /// The kind of an object id, read from its leading digit: (IdType)(id / 1000000).
    /// </summary>
    public enum IdType
    {
        /// <summary>2000xxx: clothes (hero outfits)</summary>
        Clothes = 2,
        /// <summary>3000xxx: items kept in the bag (stars, gems, bells, fragments ...)</summary>
        UseItem = 3,
        /// <summary>4000xxx: paid goods (gift bags, recharge packs), bought through the billing SDK</summary>
        SMS = 4,
        /// <summary>7000xxx: pets</summary>
        Pet = 7,
    }

    private const string NoAdForeverKey = "NoAdForever";

    /// <summary>
    /// The player has paid for a bag that removes the ads: remember it for good.
    /// </summary>
    public static void NoAdForever()
    {
        PlayerPrefs.SetInt(NoAdForeverKey, 1);
        PlayerPrefs.Save();
    }
}

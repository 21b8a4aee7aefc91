/*
 * Holds a fixed table of seven products: store key, English name, cost, gems and gold. Lookup
 * methods take either an InAppType or a product id string. Each lookup uses a switch, and any
 * value not in the table logs an error and returns an empty string or 0. Adding a product means
 * extending the enum, the constants and every switch. InAppAndroid and InAppController also name
 * the seven keys one by one.
 */
using UnityEngine;
public static class InAppValues
{
    public enum InAppType
    {
        InApp_1,
        InApp_2,
        InApp_3,
        InApp_4,
        InApp_5,
        InApp_6,
        InApp_7
    }

    /// <summary>
    /// Keys are const so they can serve as case labels in the product-id switches, and they are the
    /// ids passed to the store and to payNew.
    /// </summary>
    public const string InApp_1_Key = "mixed_pack_2_pig";
    public const string InApp_1_Name = "starter pack";
    /// <summary>
    /// Cost constants feed analytics and purchase statistics through getCost; the price text shown
    /// in the shop comes separately from getPrice.
    /// </summary>
    public const float InApp_1_Cost = 1.99f;
    public const int InApp_1_Gems = 15;
    public const int InApp_1_Gold = 4000;

    public const string InApp_2_Key = "gem_pack_5_pig";
    public const string InApp_2_Name = "Small box of gems";
    public const float InApp_2_Cost = 4.99f;
    public const int InApp_2_Gems = 75;
    public const int InApp_2_Gold = 0;

    public const string InApp_3_Key = "gold_pack_10_pig";
    public const string InApp_3_Name = "Trough of gold";
    public const float InApp_3_Cost = 9.99f;
    public const int InApp_3_Gems = 0;
    public const int InApp_3_Gold = 50000;

    public const string InApp_4_Key = "gem_pack_10_pig";
    public const string InApp_4_Name = "Trough of gems";
    public const float InApp_4_Cost = 9.99f;
    public const int InApp_4_Gems = 165;
    public const int InApp_4_Gold = 0;

    public const string InApp_5_Key = "gem_pack_20_pig";
    public const string InApp_5_Name = "Box of gems";
    public const float InApp_5_Cost = 19.99f;
    public const int InApp_5_Gems = 370;
    public const int InApp_5_Gold = 0;

    public const string InApp_6_Key = "mixed_pack_50_pig";
    public const string InApp_6_Name = "pigefeller";
    public const float InApp_6_Cost = 49.99f;
    public const int InApp_6_Gems = 1000;
    public const int InApp_6_Gold = 30000;

    public const string InApp_7_Key = "mixed_pack_100_pig";
    public const string InApp_7_Name = "pig of wall street";
    public const float InApp_7_Cost = 99.99f;
    public const int InApp_7_Gems = 2200;
    public const int InApp_7_Gold = 90000;


    public static string getKey(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1: return InApp_1_Key;
            case InAppType.InApp_2: return InApp_2_Key;
            case InAppType.InApp_3: return InApp_3_Key;
            case InAppType.InApp_4: return InApp_4_Key;
            case InAppType.InApp_5: return InApp_5_Key;
            case InAppType.InApp_6: return InApp_6_Key;
            case InAppType.InApp_7: return InApp_7_Key;
            // Every enum member is covered, so the default is reached only by a value cast from an
            // integer outside the seven members.
            default: LogError(); return string.Empty;
        }
    }

    /// <summary>
    /// Returns hard-coded display titles that are separate from the InApp_N_Name constants, which
    /// only the product-id overload returns.
    /// </summary>
    public static string getName(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1: return "新手礼包";
            case InAppType.InApp_2: return "一小箱宝石";
            case InAppType.InApp_3: return "金币礼箱";
            case InAppType.InApp_4: return "宝石礼箱";
            case InAppType.InApp_5: return "宝石礼盒";
            case InAppType.InApp_6: return "金猪大礼包";
            case InAppType.InApp_7: return "华尔街大礼包";
            default: LogError(); return string.Empty;
        }
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so any other spelling falls through to the error and
    /// an empty name.
    /// </summary>
    public static string getName(string product_id)
    {
        switch (product_id)
        {
            case InApp_1_Key: return InApp_1_Name;
            case InApp_2_Key: return InApp_2_Name;
            case InApp_3_Key: return InApp_3_Name;
            case InApp_4_Key: return InApp_4_Name;
            case InApp_5_Key: return InApp_5_Name;
            case InApp_6_Key: return InApp_6_Name;
            case InApp_7_Key: return InApp_7_Name;
            default: LogError(); return string.Empty;
        }
    }

    public static float getCost(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1: return InApp_1_Cost;
            case InAppType.InApp_2: return InApp_2_Cost;
            case InAppType.InApp_3: return InApp_3_Cost;
            case InAppType.InApp_4: return InApp_4_Cost;
            case InAppType.InApp_5: return InApp_5_Cost;
            case InAppType.InApp_6: return InApp_6_Cost;
            case InAppType.InApp_7: return InApp_7_Cost;
            default: LogError(); return 0;
        }
    }

    /// <summary>
    /// Used by PurchaseSuccess; an unmatched id yields 0 for both the recorded last value and the
    /// running purchase total.
    /// </summary>
    public static float getCost(string product_id)
    {
        switch (product_id)
        {
            case InApp_1_Key: return InApp_1_Cost;
            case InApp_2_Key: return InApp_2_Cost;
            case InApp_3_Key: return InApp_3_Cost;
            case InApp_4_Key: return InApp_4_Cost;
            case InApp_5_Key: return InApp_5_Cost;
            case InApp_6_Key: return InApp_6_Cost;
            case InApp_7_Key: return InApp_7_Cost;
            default: LogError(); return 0;
        }
    }

    public static int getGems(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1: return InApp_1_Gems;
            case InAppType.InApp_2: return InApp_2_Gems;
            case InAppType.InApp_3: return InApp_3_Gems;
            case InAppType.InApp_4: return InApp_4_Gems;
            case InAppType.InApp_5: return InApp_5_Gems;
            case InAppType.InApp_6: return InApp_6_Gems;
            case InAppType.InApp_7: return InApp_7_Gems;
            default: LogError(); return 0;
        }
    }

    public static int getGold(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1: return InApp_1_Gold;
            case InAppType.InApp_2: return InApp_2_Gold;
            case InAppType.InApp_3: return InApp_3_Gold;
            case InAppType.InApp_4: return InApp_4_Gold;
            case InAppType.InApp_5: return InApp_5_Gold;
            case InAppType.InApp_6: return InApp_6_Gold;
            case InAppType.InApp_7: return InApp_7_Gold;
            default: LogError(); return 0;
        }
    }

    /// <summary>
    /// Zero is a valid result for pure gold packs, so a 0 alone does not show whether the id was
    /// found.
    /// </summary>
    public static int getGems(string product_id)
    {
        switch (product_id)
        {
            case InApp_1_Key: return InApp_1_Gems;
            case InApp_2_Key: return InApp_2_Gems;
            case InApp_3_Key: return InApp_3_Gems;
            case InApp_4_Key: return InApp_4_Gems;
            case InApp_5_Key: return InApp_5_Gems;
            case InApp_6_Key: return InApp_6_Gems;
            case InApp_7_Key: return InApp_7_Gems;
            default: LogError(); return 0;
        }
    }

    public static int getGold(string product_id)
    {
        switch (product_id)
        {
            case InApp_1_Key: return InApp_1_Gold;
            case InApp_2_Key: return InApp_2_Gold;
            case InApp_3_Key: return InApp_3_Gold;
            case InApp_4_Key: return InApp_4_Gold;
            case InApp_5_Key: return InApp_5_Gold;
            case InApp_6_Key: return InApp_6_Gold;
            case InApp_7_Key: return InApp_7_Gold;
            default: LogError(); return 0;
        }
    }


    /// <summary>
    /// The same message is logged for unknown enum values and for unknown product id strings.
    /// </summary>
    private static void LogError()
    {
        Debug.LogError("InAppValues, InAppType doesn't exist");
    }


    /// <summary>
    /// Price text is a number followed by a fixed suffix and has no link to the Cost constants.
    /// Changing a Cost does not change what the shop shows, and the reverse also holds. An unknown
    /// type returns a different fixed string.
    /// </summary>
    public static string getPrice(InAppType type)
    {
        switch (type)
        {
            case InAppType.InApp_1: return "6" + "元";
            case InAppType.InApp_2: return "15" + "元";
            case InAppType.InApp_3: return "28" + "元";
            case InAppType.InApp_4: return "28" + "元";
            case InAppType.InApp_5: return "58" + "元";
            case InAppType.InApp_6: return "128" + "元";
            case InAppType.InApp_7: return "268" + "元";
            default: LogError(); return "免费";
        }
    }

}

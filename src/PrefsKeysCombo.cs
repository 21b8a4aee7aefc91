/*
 * Stores each combo's finished state as an int through SimpleCrypt under comboBase plus the combo
 * ID. The level overloads first append the level key from PrefsKeys. Combo uses the get and set
 * pair to choose between first-time and repeat rewards.
 */
using UnityEngine;



public static class PrefsKeysCombo
{
    public static string comboBase = "combo_";

    public static bool getComboFinished(string comboID)
    {
        string key = comboBase + comboID;

        // Only a stored 1 reads as finished; a missing key defaults to 0.
        if (SimpleCrypt.GetInt(key, 0) == 1)
        {
            return true;
        }

        return false;
    }

    public static bool getComboFinished(string comboID, LevelParams level)
    {
        comboID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
        return getComboFinished(comboID);
    }

    public static void setComboFinished(string comboID, bool value)
    {
        string key = comboBase + comboID;

        if (value)
        {
            SimpleCrypt.SetInt(key, 1);
        }
        else
        {
            SimpleCrypt.SetInt(key, 0);
        }

    }

    public static void setComboFinished(string comboID, bool value, LevelParams level)
    {
        comboID += PrefsKeys.getLevelMainKey(level.type, level.number, level.partNumber);
        setComboFinished(comboID, value);
    }
}

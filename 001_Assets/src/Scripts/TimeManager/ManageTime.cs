/*
 * On Awake, compares today's date with the date saved in EncryptedPlayerPrefs. When the day has
 * changed, it saves the new date and raises the static isNewSsDate flag. SysDateTime works the
 * same way but raises no flag. The flags are static, so every instance shares them. Nothing shown
 * here ever resets isNewSsDate to false.
 */
using System;
using UnityEngine;

public class ManageTime:MonoBehaviour
{
    private string lastDate = string.Empty;

    private string lastDateTime = string.Empty;

    private const string K_SystemDate = "SystemDate";
    private const string K_SystemDateTime = "SystemDateTime";

    private static bool isNewSsDate = false;

    private static bool isNewNRDate = false;

    public static bool IsNewNRDate
    {
        get { return isNewNRDate; }
        set { isNewNRDate = value; }
    }

    public static bool IsNewSysDate
    {
        get { return isNewSsDate; }
    }

    public string SysDate
    {
        get { return lastDate; }
        set
        {
            // The setter first reloads the saved value, using the current field as the default.
            // The comparison is therefore against what was persisted, not only what this instance
            // last held.
            lastDate= EncryptedPlayerPrefs.GetString(K_SystemDate, lastDate);
            if (!lastDate.Equals(value))
            {
                lastDate = value;
                EncryptedPlayerPrefs.SetString(K_SystemDate, value);
                isNewSsDate = true;
            }
        }
    }

    public string SysDateTime
    {
        get { return lastDateTime; }
        set
        {
            lastDateTime = EncryptedPlayerPrefs.GetString(K_SystemDateTime, lastDateTime);
            // A changed date-time is saved, but no flag is raised.
            if (!lastDateTime.Equals(value))
            {
                lastDateTime = value;
                EncryptedPlayerPrefs.SetString(K_SystemDateTime, value);
            }
        }
    }

    void Awake()
    {
        setDate();
    }

    void setDate()
    {
        SysDate = TimeUtil.GetNowDate();
    }

    void setDateTime()
    {
        SysDateTime = TimeUtil.GetNowDateTime();
    }
} 

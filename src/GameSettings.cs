/*
 * Keeps the control type and speed units in static fields backed by PlayerPrefs, where each is
 * stored as its enum member name. The getters load lazily: the None member marks a value not yet
 * read. On the first call a getter reads the saved string, parses it and caches it, and if nothing
 * is saved it stores and returns a default. The setters update the cache and the saved string
 * together, so later getters never reread PlayerPrefs.
 */
using System;
using UnityEngine;

public class GameSettings
{
    private static controlType currentControlTypeSetting = controlType.None;

    private static speedUnits currentSpeedUnitsSetting = speedUnits.None;

    public static float fullyDamageMinForce = 3.5f;

    public enum controlType
    {
        None,
        Gyro,
        LRButtons,
        SWheel
    }

    public enum speedUnits
    {
        None,
        KMH,
        MPH
    }

    public static void setPreference(string name, string value)
    {
        PlayerPrefs.SetString(name, value);
    }

    public static string getPreference(string name)
    {
        return PlayerPrefs.GetString(name);
    }

    public static void setControlType(controlType value)
    {
        currentControlTypeSetting = value;
        PlayerPrefs.SetString("ControlType", value.ToString());
    }

    public static controlType getControlType()
    {
        if (currentControlTypeSetting != controlType.None)
        {
            return currentControlTypeSetting;
        }
        String controlTypeString = PlayerPrefs.GetString("ControlType");

        if (!controlTypeString.Equals(String.Empty))
        {
            currentControlTypeSetting = (controlType)System.Enum.Parse(typeof(controlType), controlTypeString);
            return currentControlTypeSetting;
        }
        // With nothing saved, the default goes through setControlType, so it is both cached and
        // written to PlayerPrefs for the next launch.
        setControlType(controlType.LRButtons);

        return controlType.LRButtons;
    }

    public static void setSpeedUnits(speedUnits value)
    {
        currentSpeedUnitsSetting = value;
        PlayerPrefs.SetString("SpeedUnits", value.ToString());
    }

    public static speedUnits getSpeedUnits()
    {
        if (currentSpeedUnitsSetting != speedUnits.None)
        {
            return currentSpeedUnitsSetting;
        }
        String speedUnitsString = PlayerPrefs.GetString("SpeedUnits");

        if (!speedUnitsString.Equals(String.Empty))
        {
            currentSpeedUnitsSetting = (speedUnits)System.Enum.Parse(typeof(speedUnits), speedUnitsString);
            return currentSpeedUnitsSetting;
        }
        setSpeedUnits(speedUnits.KMH);
        return speedUnits.KMH;
    }
}

/*
 * Holds process-wide values in static dictionaries keyed by name, one per type, plus the car
 * position and camera rotation. Setters replace any existing entry, and getters fall back to 0, 0f
 * or an empty string for unknown names, so readers never need to check first. Nothing here is
 * saved except the selected car.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Registry
{
    private static Dictionary<string, int> integers = new Dictionary<string, int>();

    private static Dictionary<string, float> floats = new Dictionary<string, float>();

    private static Dictionary<string, string> strings = new Dictionary<string, string>();

    public static Vector3 carCurrentPosition;

    public static Quaternion cameraRotation;

    public static void setInt(string name, int value)
    {
        // Removing first keeps Add from throwing on an existing key.
        if (integers.ContainsKey(name))
        {
            integers.Remove(name);
        }
        integers.Add(name, value);
    }

    public static int getInt(string name)
    {
        int value;
        if (integers.TryGetValue(name, out value))
        {
            return value;
        }
        return 0;
    }

    public static void setFloat(string name, float value)
    {
        if (floats.ContainsKey(name))
        {
            floats.Remove(name);
        }
        floats.Add(name, value);
    }

    public static float getFloat(string name)
    {
        float value;
        if (floats.TryGetValue(name, out value))
        {
            return value;
        }
        return 0f;
    }

    public static void setString(string name, string value)
    {
        if(strings.ContainsKey(name)) 
        {
            strings.Remove(name);
        }
        strings.Add(name, value);
    }

    public static string getString(string name)
    {
        string value;
        if (strings.TryGetValue(name, out value))
        {
            return value;
        }
        return String.Empty;
    }

    /// <summary>
    /// A cache miss reads the name saved under M_SelectedCarName and stores it through
    /// setSelectedCar, which writes it both to the registry and back to PlayerPrefs.
    /// </summary>
    public static string getSelectedCar()
    {
        string result = getString("SelectedCarName");
        if (result == String.Empty)
        {
            result = PlayerPrefs.GetString("M_SelectedCarName", String.Empty);
            setSelectedCar(result);
        }
        return result;
    }

    public static void setSelectedCar(string carName)
    {
        PlayerPrefs.SetString("M_SelectedCarName", carName);
        setString("SelectedCarName", carName);
    }
}

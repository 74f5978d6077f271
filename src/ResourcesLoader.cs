/*
 * Maps enum or integer keys to prefabs stored under Resources paths and loads each prefab lazily
 * on its first request. LoadedPrefab holds one inspector path and caches the loaded GameObject
 * until ClearLoadedObject drops it; the subclasses add the key each entry is indexed by.
 * ResourcesLoader builds one dictionary per inspector array in Awake. Its Load methods look up a
 * key and log an error and return null when the key is absent. Its Clear methods reset the cache
 * of a whole array or of listed zombie types.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// Class for processing links to models
/// </summary>
[Serializable]
public class ZombieLoadData : LoadedPrefab
{
    public ID_Zombie type;
}

/// <summary>
/// Class for processing links to models
/// </summary>
[Serializable]
public class UILoadData : LoadedPrefab
{
    public ID_Window type;
}
/// <summary>
/// Class for processing links to models
/// </summary>
[Serializable]
public class UpgradedObject : LoadedPrefab
{
    /// <summary>
    /// The integer key for the upgrade dictionaries; home upgrades reach it by casting an
    /// ID_HomeGrade.
    /// </summary>
    public int upgrade;
}


/// <summary>
/// Class for processing links to models
/// </summary>
[Serializable]
public class WeaponLoadData : LoadedPrefab
{
    public ID_Weapon type;
}

/// <summary>
/// Loading base object
/// </summary>
[Serializable]
public class LoadedPrefab
{
    GameObject m_LoadedObject;

    [SerializeField]
    private string path = string.Empty;

    public GameObject GetObject()
    {
        // A null cache, whether never filled or cleared, triggers Resources.Load again; a found
        // prefab is reused on later calls.
        if (m_LoadedObject == null)
        {
            m_LoadedObject = Resources.Load<GameObject>(path);
        }
        // A path with no prefab logs on every call, because the cache stays null and each call
        // retries the load.
        if (m_LoadedObject == null)
            Debug.LogError("Object not found at path: " + path);
        return m_LoadedObject;
    }

    public void ClearLoadedObject()
    {
        // Drops only the cached reference, so the next GetObject loads from Resources again.
        m_LoadedObject = null;
    }
}

/// <summary>
/// The main object handling the models
/// </summary>
[DefaultExecutionOrder(-100)]
public class ResourcesLoader : MonoBehaviour
{
    public static ResourcesLoader instance;
    public ZombieLoadData[] prefabs;
    public UILoadData[] ui;
    public UpgradedObject[] upgradesOfHome;
    public UpgradedObject[] normalWalls;
    public UpgradedObject[] destoyedWalls;
    public WeaponLoadData[] weapons;

    Dictionary<ID_Zombie, ZombieLoadData> dictZombies;
    Dictionary<ID_Window, UILoadData> dictUI;
    Dictionary<int, UpgradedObject> dictUpgradesOfHome;
    Dictionary<int, UpgradedObject> dictUpgradesOfWall;
    Dictionary<int, UpgradedObject> dictUpgradesOfDestoyedWall;
    Dictionary<ID_Weapon, WeaponLoadData> dictWeapons;

    private void Awake()
    {
        instance = this;
        // ToDictionary throws on a duplicate key, so each type or upgrade number may appear once
        // per array. A throw here also stops the later dictionaries from being built.
        dictZombies = prefabs.ToDictionary(a => a.type);
        dictUI = ui.ToDictionary(a => a.type);
        dictUpgradesOfHome = upgradesOfHome.ToDictionary(a => a.upgrade);
        dictUpgradesOfWall = normalWalls.ToDictionary(a => a.upgrade);
        dictUpgradesOfDestoyedWall = destoyedWalls.ToDictionary(a => a.upgrade);
        dictWeapons = weapons.ToDictionary(a => a.type);
    }


    public GameObject LoadZombiePrefabByType(ID_Zombie key)
    {
        if (dictZombies.ContainsKey(key))
        {
            return dictZombies[key].GetObject();
        }
        else Debug.LogError("you try get access to not exist type of zombie : " + key);
        return null;
    }

    public void ClearLoadedZombie(List<ID_Zombie> keys)
    {
        for(int i =0; i < keys.Count; i++)
        {
            // Unlike the Load methods, this indexes directly, so a key missing from the array
            // throws KeyNotFoundException.
            dictZombies[keys[i]].ClearLoadedObject();
        }
    }

    public GameObject LoadUIPrefabByType(ID_Window key)
    {
        if (dictUI.ContainsKey(key))
        {
            return dictUI[key].GetObject();
        }
        else Debug.LogError("you try get access to not exist type of ui : " + key);
        return null;
    }

    public GameObject LoadHomeUpgradePrefabByID(ID_HomeGrade id)
    {
        // Home upgrades are keyed by the enum's integer value, so each entry's upgrade number must
        // equal that ID_HomeGrade value.
        int key = (int)id;
        if (dictUpgradesOfHome.ContainsKey(key))
        {
            return dictUpgradesOfHome[key].GetObject();
        }
        else Debug.LogError("you try get access to not exist type of ui : " + id);
        return null;
    }

    public void ClearHomeGradesLoaded()
    {
        // Clears every entry in the array, including entries that were never loaded.
        for (int i = 0; i < upgradesOfHome.Length; i++)
            upgradesOfHome[i].ClearLoadedObject();
    }

    public GameObject LoadWallPrefabByNumber(int key)
    {
        if (dictUpgradesOfWall.ContainsKey(key))
        {
            return dictUpgradesOfWall[key].GetObject();
        }
        else Debug.LogError("you try get access to not exist type of ui : " + key);
        return null;
    }

    public void ClearWallGradeLoaded()
    {
        for (int i = 0; i < normalWalls.Length; i++)
            normalWalls[i].ClearLoadedObject();
    }

    public GameObject LoadDestoyedWallPrefabByNumber(int key)
    {
        if (dictUpgradesOfDestoyedWall.ContainsKey(key))
        {
            return dictUpgradesOfDestoyedWall[key].GetObject();
        }
        else Debug.LogError("you try get access to not exist type of ui : " + key);
        return null;
    }

    public void ClearDestoyedWallGradeLoaded()
    {
        for (int i = 0; i < destoyedWalls.Length; i++)
            destoyedWalls[i].ClearLoadedObject();
    }

    public GameObject LoadWeaponByType(ID_Weapon key)
    {
        if (dictWeapons.ContainsKey(key))
        {
            return dictWeapons[key].GetObject();
        }
        else Debug.LogError("you try get access to not exist type of ui : " + key);
        return null;
    }

    public void ClearWeaponLoaded()
    {
        for (int i = 0; i < weapons.Length; i++)
            weapons[i].ClearLoadedObject();
    }
}

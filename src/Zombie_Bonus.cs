using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A coin left on the field; allZombies holds the coins alive.
/// </summary>
public class Zombie_Bonus : MonoBehaviour
{
    public static List<Zombie_Bonus> allZombies = new List<Zombie_Bonus>();

    void OnEnable()
    {
        allZombies.Add(this);
    }

    void OnDisable()
    {
        allZombies.Remove(this);
    }
}

using System;
using UnityEngine;

/// <summary>
/// The player's saved counts of spells.
/// </summary>
public class UserSaves : MonoBehaviour
{
    public static UserSaves instance;
    public event Action<ID_Spell, int> OnChangeCountSpells;

    void Awake()
    {
        instance = this;
    }

    public int GetCountSpells(ID_Spell id)
    {
        return PlayerPrefs.GetInt("CountSpell_" + id);
    }

    public void AddCountSpell(ID_Spell id, int count)
    {
        int newCount = GetCountSpells(id) + count;
        PlayerPrefs.SetInt("CountSpell_" + id, newCount);
        if (OnChangeCountSpells != null)
            OnChangeCountSpells(id, newCount);
    }
}

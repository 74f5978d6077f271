using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main handler of all objects on the scene
/// </summary>
[DefaultExecutionOrder(-10)]
public class SceneObjectsRegistry : MonoBehaviour
{
    public static SceneObjectsRegistry instance;

    public static event Action<int> OnChangeCountZombie;
    public List<Zombie> zombies = new List<Zombie>();
    public List<TriggerInvoker> trigeredSpells = new List<TriggerInvoker>();

    void Awake()
    {
        instance = this;
        // Replaces any lists serialized from the inspector with empty ones.
        zombies = new List<Zombie>();
        trigeredSpells = new List<TriggerInvoker>();
    }

    internal void AddTrigeredSpell(TriggerInvoker spell)
    {
        trigeredSpells.Add(spell);
    }

    internal void RemoveTrigeredSpell(TriggerInvoker spell)
    {
        trigeredSpells.Remove(spell);
    }

    /// <summary>
    /// Zombie added to the scene
    /// </summary>
    /// <param name="zombie"> add </param>
    public void AddZombie(Zombie zombie)
    {
        zombies.Add(zombie);
        // Listeners receive the new total after each add or remove.
        CallEventChangeCount();
    }

    /// <summary>
    /// Removing zombies in scene
    /// </summary>
    /// <param name="zombie"> remove </param>
    public void RemoveZombie(Zombie zombie)
    {
        // Removing a zombie that is not in the list still raises the count event.
        zombies.Remove(zombie);
        CallEventChangeCount();
    }

    /// <summary>
    /// At the end of the Level, remove all the zombies on the scene
    /// </summary>
    public void ClearScene()
    {
        // Copied to an array so the source collection can change while the loop runs.
        Zombie_Bonus[] allCoins = Zombie_Bonus.allZombies.ToArray();
        for (int i = 0; i < allCoins.Length; i++)
        {
            // Random delays of 0 to 0.5 seconds stagger the removals instead of clearing
            // everything in one frame.
            Destroy(allCoins[i].gameObject, UnityEngine.Random.Range(0.0f, 0.5f));
        }

        for (int i = 0; i < zombies.Count; i++)
        {
            Destroy(zombies[i].gameObject, UnityEngine.Random.Range(0.0f, 0.5f));
        }
        for (int i = 0; i < trigeredSpells.Count; i++)
        {
            // Each spell still active on the field is refunded one charge before it is destroyed.
            UserSaves.instance.AddCountSpell(trigeredSpells[i].id, 1);
            Destroy(trigeredSpells[i].gameObject, UnityEngine.Random.Range(0.0f, 0.5f));
        }
        // The lists are cleared at once while the objects die later, and no count event is raised.
        trigeredSpells.Clear();
        zombies.Clear();
    }

    //You need to call the zombie change event
    void CallEventChangeCount()
    {
        if (OnChangeCountZombie != null)
            OnChangeCountZombie(zombies.Count);
    }
}

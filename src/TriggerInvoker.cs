using UnityEngine;

/// <summary>
/// A spell placed on the field; placing it takes one charge of the spell.
/// </summary>
public class TriggerInvoker : MonoBehaviour
{
    public ID_Spell id;

    void Start()
    {
        UserSaves.instance.AddCountSpell(id, -1);
        SceneObjectsRegistry.instance.AddTrigeredSpell(this);
    }

    void OnDestroy()
    {
        SceneObjectsRegistry.instance.RemoveTrigeredSpell(this);
    }
}

using UnityEngine;

/// <summary>
/// A zombie on the field; it is in SceneObjectsRegistry while enabled.
/// </summary>
public class Zombie : MonoBehaviour
{
    public ID_Zombie zombieType;
    public ZombiesObjectPool pool { get; private set; }

    public void Setup(ID_Zombie _zombieType, ZombiesObjectPool _pool)
    {
        zombieType = _zombieType;
        pool = _pool;
    }

    void OnEnable()
    {
        SceneObjectsRegistry.instance.AddZombie(this);
    }

    void OnDisable()
    {
        SceneObjectsRegistry.instance.RemoveZombie(this);
    }
}

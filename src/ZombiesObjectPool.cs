/*
 * Pools zombie instances per zombie type and creates each type's pool on first use from the prefab
 * ResourcesLoader returns. Released zombies are parented under one lazily created container
 * object. Create takes or instantiates a zombie, calls its Setup with the type and this pool, then
 * places it at the spawn point. Release returns a zombie to the pool for its zombieType. Dispose
 * destroys every instance the pools created, and the container.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Optimized method for pull of zombies
/// </summary>
public class ZombiesObjectPool
{
    private Transform m_PoolContainer;
    private Dictionary<ID_Zombie, ZombiePool> m_ZombiesPool = new Dictionary<ID_Zombie, ZombiePool>();

    Transform container
    {
        get
        {
            // Unity's null check also matches a destroyed container, so a new one is made after
            // Dispose.
            if (m_PoolContainer == null)
            {
                GameObject containerObject = new GameObject("ZombiesPool");
                m_PoolContainer = containerObject.transform;
            }
            return m_PoolContainer;
        }
    }

    #region public methods
    public Zombie Create(ID_Zombie _zombieType, PointSpawnConfig _point)
    {
        // GetZombiePool returns null when the prefab is missing or lacks a Zombie component, and
        // the next line then throws.
        ZombiePool pool = GetZombiePool(_zombieType);
        Zombie zombie = pool.Create();
        zombie.Setup(_zombieType, this);

        Transform zombieTransform = zombie.transform;
        zombieTransform.position = _point.point.position;
        zombieTransform.rotation = _point.point.rotation;

        return zombie;
    }

    public void Release(Zombie _zombieInstance)
    {
        // The pool is chosen by zombieType, so this must match the type given to Create.
        ZombiePool pool = GetZombiePool(_zombieInstance.zombieType);
        pool.Release(_zombieInstance);
    }
    #endregion
    #region common methods
    private ZombiePool GetZombiePool(ID_Zombie _zombieType)
    {
        if (!m_ZombiesPool.ContainsKey(_zombieType))
        {
            GameObject zombieObject = ResourcesLoader.instance.LoadZombiePrefabByType(_zombieType);
            if (zombieObject == null)
            {
                Debug.LogError("Fail to load zombie prefab: " + _zombieType);
                return null;
            }
            Zombie zombie = zombieObject.GetComponent<Zombie>();
            if(zombie == null)
            {
                Debug.LogError("It's not a zombie prefab: " + zombieObject.name);
                return null;
            }
            ZombiePool pool = new ZombiePool();
            pool.Setup(zombie, container);
            m_ZombiesPool.Add(_zombieType, pool);

            return pool;
        }
        return m_ZombiesPool[_zombieType];
    }

    public void Dispose()
    {
        foreach (KeyValuePair<ID_Zombie, ZombiePool> keyValue in m_ZombiesPool)
        {
            keyValue.Value.Dispose();
        }
        m_ZombiesPool.Clear();

        if (m_PoolContainer)
        {
            GameObject.Destroy(m_PoolContainer.gameObject);
        }
    }
    #endregion
    //
    // /!\ Nested class /!\
    private class ZombiePool : ObjectPool<Zombie>
    {

    }
}

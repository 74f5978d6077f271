using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Generic class for pooling of Unity objects.
/// For example:
///   ObjectPool&lt;Enemy&gt; = new ObjectPool&lt;Enemy&gt;();
///   pool.Setup(yourPrefab);
///
/// All work:
///   Enemy enemy = pool.Create();
///   enemy.DoSomething();
///   pool.Release(enemy);
///
///   Released objects are re-used by calling "Create", taking them from the pool, if any.
///   Destroying a pooled object is taken care of remotely by using "Release" only.
/// </summary>
public class ObjectPool<T> where T : Component
{
    /// <summary>
    /// Set once by the first Setup; later calls are ignored.
    /// </summary>
    public bool initialized { get; private set; }

    #region data
    private T m_Prefab;
    private Transform m_Parent;

    private List<T> m_PooledObjects = new List<T>();
    private List<T> m_CreatedObjects = new List<T>();
    #endregion
    #region public methods
    /// <summary>
    /// Setup of pooled prefab.
    /// </summary>
    /// <param name="_prefab"></param>
    /// <param name="_parent"> required because you need the reference to remote parent for release and return object to pool </param>
    public void Setup(T _prefab, Transform _parent = null)
    {
        if (initialized)
        {
            return;
        }

        m_Prefab = _prefab;
        m_Parent = _parent;

        initialized = true;
    }

    /// <summary>
    /// A request for an object from the pool. If it's exist - it's returned, else it's created.
    /// </summary>
    /// <returns></returns>
    public virtual T Create()
    {
        T result = null;

        // Reuses the oldest released object before instantiating a new one.
        if (m_PooledObjects.Count > 0)
        {
            result = m_PooledObjects[0];
            m_PooledObjects.RemoveAt(0);
        }
        else
        {
            result = GameObject.Instantiate(m_Prefab);
            // Every instance ever made is tracked so Dispose can destroy ones still in use.
            m_CreatedObjects.Add(result);
        }

        // Detached from the pool parent while in use, keeping its world position.
        result.transform.SetParent(null, true);
        result.gameObject.SetActive(true);

        return result;
    }

    /// <summary>
    /// Releasing some pooled object
    /// </summary>
    /// <param name="_pooledObject"> Instance which should be returned to pool </param>
    public virtual void Release(T _pooledObject)
    {
        // Releasing the same object twice adds it twice, so two Create calls could return one
        // instance.
        if (_pooledObject == null)
        {
            return;
        }

        // Reparenting to a null parent leaves the object at the scene root.
        _pooledObject.transform.SetParent(m_Parent, true);
        _pooledObject.gameObject.SetActive(false);

        m_PooledObjects.Add(_pooledObject);
    }

    /// <summary>
    /// At any time the pool can be destroyed using this method.
    /// </summary>
    public void Dispose()
    {
        // Destroys both pooled and in-use objects; references held by callers become destroyed
        // objects.
        foreach (T obj in m_CreatedObjects)
        {
            GameObject.Destroy(obj.gameObject);
        }

        m_PooledObjects.Clear();
        m_CreatedObjects.Clear();
    }
    #endregion
}

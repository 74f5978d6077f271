using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the level's programme of zombies, one each interval, at the spawn points in turn.
/// </summary>
public class Spawner : MonoBehaviour
{
    public static Spawner instance;
    public PointSpawnConfig[] points;
    public ID_Zombie[] programm;
    public float interval = 1.0f;
    ZombiesObjectPool m_ZombiesPool;

    void Awake()
    {
        instance = this;
        m_ZombiesPool = new ZombiesObjectPool();
    }

    void OnDestroy()
    {
        m_ZombiesPool.Dispose();
    }

    public void StartProgrammSpawn()
    {
        StartCoroutine(ProgrammSpawn());
    }

    IEnumerator ProgrammSpawn()
    {
        for (int i = 0; i < programm.Length; i++)
        {
            yield return new WaitForSeconds(interval);
            m_ZombiesPool.Create(programm[i], points[i % points.Length]);
        }
    }
}

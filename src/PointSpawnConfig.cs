using System;
using UnityEngine;

[Serializable]
public class PointSpawnConfig
{
    public Transform point;
}

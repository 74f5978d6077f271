using UnityEngine;

public class GunBase : MonoBehaviour
{
    public bool isShootingPaused { get; private set; }

    public void SetShootingPaused(bool paused)
    {
        isShootingPaused = paused;
    }
}

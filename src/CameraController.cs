using UnityEngine;

/// <summary>
/// The camera pans along x between minX and maxX and sees width by height around it.
/// </summary>
public class CameraController : MonoBehaviour
{
    public static CameraController instance;
    public float minX;
    public float maxX;
    public float width = 16.0f;
    public float height = 9.0f;

    public Vector3 cameraPosition
    {
        get { return transform.position; }
    }

    public Bounds cameraBounds
    {
        get { return new Bounds(transform.position, new Vector3(width, height, 0.0f)); }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 0 puts the camera at its left end, 1 at its right end.
    /// </summary>
    public void SetPosNormalized(float t)
    {
        Vector3 position = transform.position;
        position.x = minX + (maxX - minX) * t;
        transform.position = position;
    }
}

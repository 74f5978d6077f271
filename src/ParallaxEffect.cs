/*
 * Moves a background sideways in response to camera movement so that it appears endless. Each
 * LateUpdate compares the camera position with the one from the previous frame. While the camera's
 * x bounds lie strictly inside the renderer's bounds, the object drifts at a fixed speed.
 * Otherwise it is shifted so that the overrun edge lines up with the camera's edge. The component
 * disables itself when no camera controller exists.
 */
using UnityEngine;

/// <summary>
/// Component for processing the effect of an endless background
/// </summary>
public sealed class ParallaxEffect : MonoBehaviour
{
    #region Inspector variables
    [SerializeField]
    private Renderer m_Renderer;

    [SerializeField]
    private float m_Speed = 1f;
    #endregion
    #region Service variables
    private CameraController m_CameraController;

    private CameraController cameraController
    {
        get
        {
            if (m_CameraController == null)
            {
                m_CameraController = FindObjectOfType<CameraController>();
                if (m_CameraController == null)
                {
                    enabled = false;
                }
                else
                {
                    // Seeding the previous position on discovery makes the first frame's delta
                    // zero instead of a jump from the origin.
                    m_PrevCamPosition = m_CameraController.cameraPosition;
                }
            }
            return m_CameraController;
        }
    }

    private Vector3 m_PrevCamPosition = Vector3.zero;
    #endregion

    #region Unity lifecycle
    void LateUpdate()
    {
        CameraController camController = cameraController;
        if (camController && m_Renderer)
        {
            Vector3 currCamPosition = camController.cameraPosition;
            Vector3 delta = m_PrevCamPosition - currCamPosition;

            if (delta != Vector3.zero)
            {
                Bounds objectBounds = m_Renderer.bounds;
                Bounds camBounds = camController.cameraBounds;

                if (camBounds.min.x > objectBounds.min.x && camBounds.max.x < objectBounds.max.x)
                {
                    // Normalizing makes m_Speed, not camera speed, set the drift. If the camera
                    // moves only right by 3, delta.x is −3 and normal.x is −1, so the background
                    // moves left at m_Speed units per second.
                    Vector3 normal = delta / delta.magnitude;
                    Vector3 newPosition = transform.position;
                    newPosition.x += normal.x * m_Speed * Time.deltaTime;
                    transform.position = newPosition;
                }
                else
                {
                    // If the camera's right edge passes the object's right edge, the object moves
                    // right by the overshoot; for example, camera max 12 and object max 10 gives a
                    // move of 2. The left edge is handled the same way below.
                    float offsetMaxX = camBounds.max.x - objectBounds.max.x;
                    if (offsetMaxX > 0f)
                    {
                        Vector3 newPosition = transform.position;
                        newPosition.x += offsetMaxX;
                        transform.position = newPosition;
                    }
                    float offsetMinX = objectBounds.min.x - camBounds.min.x;
                    if (offsetMinX > 0f)
                    {
                        Vector3 newPosition = transform.position;
                        newPosition.x -= offsetMinX;
                        transform.position = newPosition;
                    }
                }
            }

            m_PrevCamPosition = currCamPosition;
        }
    }

    void OnDrawGizmos()
    {
        if (m_Renderer)
        {
            Bounds bounds = m_Renderer.bounds;

            Gizmos.color = Color.white;
            Gizmos.DrawWireCube(bounds.center, bounds.size);
        }
    }
    #endregion
}

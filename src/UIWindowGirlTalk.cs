using System.Collections;
using DragonBones;
using UnityEngine;

/// <summary>
/// The girl who guides the tutorial.
/// </summary>
public class UIWindowGirlTalk : MonoBehaviour
{
    public UnityArmatureComponent animGirl;
    public float timeShoot = 1.0f;

    public IEnumerator PlayShoot()
    {
        animGirl.animation.Play("Shoot");
        yield return new WaitForSecondsRealtime(timeShoot);
    }

    public void MoveToCam()
    {
        Vector3 position = transform.position;
        position.x = CameraController.instance.cameraPosition.x;
        transform.position = position;
    }
}

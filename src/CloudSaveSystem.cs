using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Holds no state or behaviour.
/// </summary>
public class CloudSaveSystem
{

}

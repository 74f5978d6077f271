// Stand-in for the DragonBones animation runtime: it records the name of the animation playing.
using System;
using UnityEngine;

namespace DragonBones
{
    public class UnityArmatureComponent : MonoBehaviour
    {
        [NonSerialized] public Animation animation = new Animation();
    }

    public class Animation
    {
        public string lastAnimationName;
        public void Play(string animationName) => lastAnimationName = animationName;
    }
}

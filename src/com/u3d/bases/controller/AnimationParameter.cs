/*
 * Plain data component holding a warning flag and a horizontal animation speed as public fields.
 */
namespace com.u3d.bases.controller
{
    using UnityEngine;

    /// <summary>
    /// 动作参数，挂在动作组管理的GameObject下
    /// </summary>
    public class AnimationParameter : MonoBehaviour
    {
        public bool IsWarning;
        public float AnimationXSpeed;
    }
}

/*
 * Looks up a type by its full name in AppStart.MainAssembly and adds it as a component to the
 * object this helper sits on, returning the new component.
 */
using System;
using UnityEngine;
using com.game.start;
namespace Assets.Plugins
{
    /// <summary>
    /// 按类型名动态添加组件的辅助类
    /// </summary>
    public class DynamicComponentHelper : MonoBehaviour
    {
        /// <summary>
        /// 动态添加 Component
        /// </summary>
        /// <param name="componentClassFullName">要添加的 Component 类型，须包含命名空间</param>
        /// <returns>Add的组件</returns>
        public Component AddComponent(string componentClassFullName)
        {
            // Assembly.GetType gives null when no type matches the name.
            Type componentClassType = AppStart.MainAssembly.GetType(componentClassFullName);

            Component component = gameObject.AddComponent(componentClassType);

            return component;
        }
    }
}

/// <summary>
/// 资源文件描述
/// </summary>
public class AssetFileDes
{
    /// <summary>
    /// Values are set only through the constructor because every setter is private, so an instance
    /// never changes after it is created.
    /// </summary>
    public string fileName { get; private set; }

    public string md5 { get; private set; }

    public int length { get; private set; }

    public AssetFileDes(string fileName, string md5, int length)
    {
        this.fileName = fileName;
        this.md5 = md5;
        this.length = length;
    }
}

namespace Assets.Plugins
{
    using UnityEngine;
    using System.Collections.Generic;
    using System;
    using com.game.start;


    /// <summary>
    /// 蝴蝶技能数据
    /// </summary>
    public class ButterflySkillData : MonoBehaviour
    {
        public List<Transform> BomTransforms;

        public float CurrentBomIndex;

        // Use this for initialization
        void Start()
        {
            // Looks the skill type up by name in the assembly that AppStart.LoadMain loaded at
            // runtime; if MainAssembly is still null when this runs, the call throws.
            Type butterflySkillType = AppStart.MainAssembly.GetType("com.game.SkillLogic.ButterflySkill");
            gameObject.AddComponent(butterflySkillType);

        }
    }
}

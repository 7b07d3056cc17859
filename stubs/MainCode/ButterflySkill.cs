// Stand-in for the game's main code (com.game.SkillLogic.ButterflySkill): it only logs that it
// started.
using UnityEngine;

namespace com.game.SkillLogic
{
    public class ButterflySkill : MonoBehaviour
    {
        void Start()
        {
            Debug.Log("com.game.SkillLogic.ButterflySkill started");
        }
    }
}

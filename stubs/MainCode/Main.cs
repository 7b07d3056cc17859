// Stand-in for the game's main code (com.game.Main): it only logs that it started.
using UnityEngine;

namespace com.game
{
    public class Main : MonoBehaviour
    {
        void Start()
        {
            Debug.Log("com.game.Main started");
        }
    }
}

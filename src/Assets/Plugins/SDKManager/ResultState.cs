/*
 * Numbered wait, success, warn and error states, stored in a single byte.
 */
using UnityEngine;
namespace Assets.Plugins.SDKManager
{
    public class ResultState
    {
        public enum State : byte
        {
            Wait = 0,
            Success = 1,
            Warn = 2,
            Error = 3,
        }
    }
}

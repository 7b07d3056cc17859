// Stand-in for the InMobi ad plugin (InMobiAndroid): an ad service, not rebuilt; it prints that it
// started.
using UnityEngine;

public class InMobiAndroid
{
    public static void initialize(string appId)
    {
        Debug.Log("InMobi initialized with app id " + appId);
    }
}

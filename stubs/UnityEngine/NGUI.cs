// Stand-in for NGUI (UILabel, UISlider, NGUITools, EventDelegate), with only the members that the
// project calls. A label prints its new text, as the screen would show it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    private string shownText;

    public string text
    {
        get { return shownText; }
        set
        {
            if (value != shownText) Debug.Log("UILabel " + gameObject.name + ": " + value);
            shownText = value;
        }
    }
}

public class UISlider : MonoBehaviour
{
    public float value { get; set; }
}

public static class NGUITools
{
    /// <summary>Sets the layer of the object and of all its children.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        for (int i = 0; i < go.transform.childCount; i++) SetLayer(go.transform.GetChild(i).gameObject, layer);
    }
}

public class EventDelegate { }

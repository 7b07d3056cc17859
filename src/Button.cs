/*
 * Forwards the click and press messages that reach this object to whichever delegate is assigned,
 * passing this GameObject; with no delegate assigned the message is ignored.
 */
using UnityEngine;

/// <summary>
/// 按钮：把 NGUI 发给被点中物体的 OnClick、OnPress 消息转给 onClick、onPress
/// </summary>
public class Button : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;

    public BoolDelegate onPress;

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }
}
